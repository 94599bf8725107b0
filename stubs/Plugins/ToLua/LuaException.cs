// Stand-in for ToLua's LuaInterface.LuaException and attributes: a Lua error on the C# side; the wraps' callback and binding marks.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    /// <summary>Keeps a member out of the generated wraps.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }
}
