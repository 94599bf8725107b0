// Stand-in for ToLua's LuaInterface.ToLua, TypeChecker and LuaMisc: moving values between the Lua stack and C#.
using System;
using System.Reflection;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Push chooses how a value appears in Lua from its runtime type. Strings become UTF-8 bytes
    /// and byte[] becomes a Lua string. Float, double and decimal become Lua numbers, and other
    /// primitives become Lua integers, with ulong kept by its bit pattern. References and C#
    /// functions go through LuaState, and anything else, enums included, becomes userdata from
    /// LuaState.PushObject. The Check methods throw the LuaException built by ArgError, which names
    /// both the expected type and the type actually found. ToVarObject always returns numbers as
    /// double and makes a new registry reference for each table or function.
    /// </summary>
    public static class ToLua
    {
        public static void Push(IntPtr L, object o)
        {
            Lua l = Lua.FromIntPtr(L);
            if (o == null)
            {
                l.PushNil();
            }
            else if (o is string)
            {
                LuaState.PushString(l, (string)o);
            }
            else if (o is bool)
            {
                l.PushBoolean((bool)o);
            }
            else if (o is Enum)
            {
                PushObject(L, o);
            }
            else if (o is float || o is double || o is decimal)
            {
                l.PushNumber(Convert.ToDouble(o));
            }
            else if (o is IntPtr)
            {
                l.PushLightUserData((IntPtr)o);
            }
            else if (o.GetType().IsPrimitive)
            {
                l.PushInteger(o is ulong ? unchecked((long)(ulong)o) : Convert.ToInt64(o));
            }
            else if (o is byte[])
            {
                l.PushBuffer((byte[])o);
            }
            else if (o is LuaBaseRef)
            {
                ((LuaBaseRef)o).PushRef(l);
            }
            else if (o is LuaCSFunction)
            {
                // A C# function for Lua goes as a function that Lua calls.
                LuaState.Get(L).PushFunction((LuaCSFunction)o);
            }
            else
            {
                PushObject(L, o);
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                Lua.FromIntPtr(L).PushNil();
            }
            else
            {
                LuaState.Get(L).PushObject(Lua.FromIntPtr(L), o);
            }
        }

        /// <summary>The C# object of a userdata, else null.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToObject(Lua.FromIntPtr(L), stackPos);
        }

        public static string ToString(IntPtr L, int stackPos)
        {
            return LuaState.ToString(Lua.FromIntPtr(L), stackPos);
        }

        /// <summary>Any Lua value as C#: numbers as double, tables and functions as references.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            switch (l.Type(stackPos))
            {
                case LuaType.Number:
                    return l.ToNumber(stackPos);
                case LuaType.String:
                    return ToString(L, stackPos);
                case LuaType.Boolean:
                    return l.ToBoolean(stackPos);
                case LuaType.Table:
                    return new LuaTable(LuaState.Get(L), Ref(l, stackPos));
                case LuaType.Function:
                    return ToLuaFunction(L, stackPos);
                case LuaType.UserData:
                    return ToObject(L, stackPos);
                case LuaType.LightUserData:
                    return l.ToUserData(stackPos);
                default:
                    return null;
            }
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            return l.Type(stackPos) == LuaType.Function ? new LuaFunction(LuaState.Get(L), Ref(l, stackPos)) : null;
        }

        static int Ref(Lua l, int stackPos)
        {
            l.PushCopy(stackPos);
            return l.Ref(LuaRegistry.Index);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = Lua.FromIntPtr(L).GetTop();
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        /// <summary>The userdata's object if it is of the type (nil gives null; a number gives an enum value).</summary>
        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.Nil)
            {
                return null;
            }
            if (t == LuaType.Number && type.IsEnum)
            {
                return Enum.ToObject(type, (long)l.ToNumber(stackPos));
            }
            object o = ToObject(L, stackPos);
            if (o == null || !type.IsInstanceOfType(o))
            {
                throw ArgError(L, stackPos, LuaMisc.GetTypeName(type));
            }
            return o;
        }

        public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
        {
            object o = CheckObject(L, stackPos, type);
            return o as UnityEngine.Object == null ? null : o;
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            LuaType t = Lua.FromIntPtr(L).Type(stackPos);
            if (t != LuaType.String && t != LuaType.Number && t != LuaType.Nil)
            {
                throw ArgError(L, stackPos, "string");
            }
            return ToString(L, stackPos);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            LuaType t = Lua.FromIntPtr(L).Type(stackPos);
            if (t != LuaType.Function && t != LuaType.Nil)
            {
                throw ArgError(L, stackPos, "function");
            }
            return ToLuaFunction(L, stackPos);
        }

        /// <summary>A Lua string's bytes (or a byte[] userdata).</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            LuaType t = l.Type(stackPos);
            if (t == LuaType.String)
            {
                return l.ToBuffer(stackPos, false);
            }
            return (byte[])CheckObject(L, stackPos, typeof(byte[]));
        }

        /// <summary>A Lua table's elements 1..n (or a T[] userdata).</summary>
        public static T[] CheckObjectArray<T>(IntPtr L, int stackPos)
        {
            Lua l = Lua.FromIntPtr(L);
            if (l.Type(stackPos) != LuaType.Table)
            {
                return (T[])CheckObject(L, stackPos, typeof(T[]));
            }
            T[] array = new T[l.RawLen(stackPos)];
            for (int i = 0; i < array.Length; i++)
            {
                l.RawGetInteger(stackPos, i + 1);
                array[i] = (T)CheckObject(L, l.GetTop(), typeof(T));
                l.Pop(1);
            }
            return array;
        }

        internal static LuaException ArgError(IntPtr L, int stackPos, string expected)
        {
            Lua l = Lua.FromIntPtr(L);
            object o = ToObject(L, stackPos);
            string got = o != null ? LuaMisc.GetTypeName(o.GetType()) : l.TypeName(l.Type(stackPos));
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, got));
        }
    }

    public static class TypeChecker
    {
        /// <summary>True when the arguments from begin on are of the types (nil passes for a reference type).</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            Lua l = Lua.FromIntPtr(L);
            for (int i = 0; i < types.Length; i++)
            {
                Type t = types[i];
                int pos = begin + i;
                LuaType lt = l.Type(pos);
                bool ok;
                if (lt == LuaType.Nil)
                {
                    ok = !t.IsValueType;
                }
                else if (t == typeof(string))
                {
                    ok = lt == LuaType.String;
                }
                else if (t == typeof(bool))
                {
                    ok = lt == LuaType.Boolean;
                }
                else if (t.IsPrimitive || (t.IsEnum && lt == LuaType.Number))
                {
                    ok = lt == LuaType.Number;
                }
                else if (t == typeof(byte[]) && lt == LuaType.String)
                {
                    ok = true;
                }
                else
                {
                    ok = t.IsInstanceOfType(ToLua.ToObject(L, pos));
                }
                if (!ok)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public static class LuaMisc
    {
        public static string GetTypeName(Type t)
        {
            if (t.IsArray)
            {
                return GetTypeName(t.GetElementType()) + "[]";
            }
            string name = (t.IsGenericType ? t.GetGenericTypeDefinition() : t).FullName ?? t.Name;
            name = name.Replace('+', '.');
            if (!t.IsGenericType)
            {
                return name;
            }
            return name.Substring(0, name.IndexOf('`')) + "<" + string.Join(",", Array.ConvertAll(t.GetGenericArguments(), GetTypeName)) + ">";
        }

        /// <summary>The delegate that an event (its backing field) of obj, or of type t when static, now holds.</summary>
        public static Delegate GetEventHandler(object obj, Type t, string eventName)
        {
            FieldInfo f = t.GetField(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            return (Delegate)f.GetValue(obj);
        }
    }
}
