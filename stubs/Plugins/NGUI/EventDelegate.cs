// Stand-in for NGUI's EventDelegate: a callback kept in a list (a button's clicks, a tween's finish); two delegates of the same callback are equal.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    /// <summary>A callback already in the list is not added twice.</summary>
    public static void Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        if (!list.Contains(del))
        {
            list.Add(del);
        }
    }

    /// <summary>Calls each one; a callback may take itself out of the list meanwhile.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            del._callback();
        }
    }

    public override bool Equals(object obj)
    {
        EventDelegate other = obj as EventDelegate;
        return other != null && Equals(_callback, other._callback);
    }

    public override int GetHashCode()
    {
        return _callback == null ? 0 : _callback.GetHashCode();
    }
}
