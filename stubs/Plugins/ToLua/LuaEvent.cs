// Stand-in for ToLua's LuaInterface.EventObject and EventOp: what `ev + f` / `ev - f` in Lua hands to an event's setter.
using System;

namespace LuaInterface
{
    public enum EventOp
    {
        None,
        Add,
        Sub
    }

    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func;
        public string name;

        public EventObject(string name)
        {
            this.name = name;
        }

        internal static int Combine(IntPtr L, EventOp op)
        {
            EventObject ev = (EventObject)ToLua.CheckObject(L, 1, typeof(EventObject));
            ToLua.Push(L, new EventObject(ev.name) { op = op, func = ToLua.CheckLuaFunction(L, 2) });
            return 1;
        }
    }
}
