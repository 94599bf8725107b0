using UnityEngine;

/// <summary>
/// The battle scene's object: runs the coroutines of the battle's plain classes (Indance) and
/// ticks each frame what no behaviour of its own ticks.
/// </summary>
public class Main : MonoBehaviour
{
    public static Main Indance;

    void Awake()
    {
        Indance = this;
    }

    // The scene's objects exist by now: the round starts once.
    void Start()
    {
        LSingleton<VBattle>.Instance.InitData();
    }

    void Update()
    {
        LSingleton<VBattle>.Instance.Update();
        // Loads advance and panels are sorted before the timers, whose render-queue calls read
        // the sorted depths.
        ResManager.instance.update();
        UISortManager.instance.update();
        TimerUtil.instance.update(Time.deltaTime);
    }
}
