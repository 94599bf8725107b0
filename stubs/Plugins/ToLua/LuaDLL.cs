// Stand-in for ToLua's LuaInterface.LuaDLL: the lua_*/luaL_*/tolua_* calls that the wraps use, on KeraLua.
using System;
using KeraLua;

namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8
    }

    /// <summary>
    /// Functions that would raise a Lua error throw a LuaException instead; luaL_throw and toluaL_exception
    /// leave the message for the caller's trampoline, which raises it in Lua once the C# function has returned.
    /// </summary>
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return Lua.FromIntPtr(L).GetTop();
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)Lua.FromIntPtr(L).Type(index);
        }

        public static int lua_isuserdata(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).IsUserData(index) ? 1 : 0;
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).ToNumber(index);
        }

        public static bool lua_toboolean(IntPtr L, int index)
        {
            return Lua.FromIntPtr(L).ToBoolean(index);
        }

        public static void lua_pushnil(IntPtr L)
        {
            Lua.FromIntPtr(L).PushNil();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            Lua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Lua.FromIntPtr(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            Lua.FromIntPtr(L).PushNumber(n);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            LuaState.PushString(Lua.FromIntPtr(L), str);
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsNumber(stackPos))
            {
                throw ToLua.ArgError(L, stackPos, "number");
            }
            return l.ToNumber(stackPos);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (!l.IsBoolean(stackPos))
            {
                throw ToLua.ArgError(L, stackPos, "boolean");
            }
            return l.ToBoolean(stackPos);
        }

        public static int luaL_throw(IntPtr L, string message)
        {
            lua_pushstring(L, message);
            // ToLua's luaL_throw raises the Lua error at once and never returns. This one pushes
            // the message, sets the flag and returns 0, so any code after the call in a wrap still
            // runs.
            LuaState.raised = true;
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }
    }
}
