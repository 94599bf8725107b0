using System;
using UnityEngine;

/// <summary>
/// Receives the animation events named EventCalledFunction and EventCalledFun on its object and
/// hands them to the delegates that the code sets.
/// </summary>
public class AnimationEvent2 : MonoBehaviour
{
    public Action<int> eventFunction;
    public Action eventFun;

    public static AnimationEvent2 Get(GameObject go)
    {
        AnimationEvent2 listener = go.GetComponent<AnimationEvent2>();
        if (listener == null)
        {
            listener = go.AddComponent<AnimationEvent2>();
        }
        return listener;
    }

    void EventCalledFunction(int param)
    {
        if (eventFunction != null)
        {
            eventFunction(param);
        }
    }

    void EventCalledFun()
    {
        if (eventFun != null)
        {
            eventFun();
        }
    }
}
