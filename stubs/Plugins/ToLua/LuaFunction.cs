// Stand-in for ToLua's LuaInterface.LuaBaseRef, LuaFunction, LuaTable and LuaDelegate: references to Lua values held by C#.
using System;
using KeraLua;

namespace LuaInterface
{
    public class LuaBaseRef : IDisposable
    {
        protected readonly LuaState state;
        protected int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        public LuaState GetLuaState()
        {
            return state;
        }

        internal void PushRef(Lua l)
        {
            l.RawGetInteger(LuaRegistry.Index, reference);
        }

        public void Dispose()
        {
            if (reference > 0)
            {
                state.lua.Unref(LuaRegistry.Index, reference);
                reference = -1;
            }
        }

        /// <summary>Two references are equal when they hold the same Lua value.</summary>
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a is null || b is null)
            {
                return false;
            }
            Lua l = a.state.lua;
            a.PushRef(l);
            b.PushRef(l);
            bool equal = l.RawEqual(-1, -2);
            l.Pop(2);
            return equal;
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return this == o as LuaBaseRef;
        }

        public override int GetHashCode()
        {
            Lua l = state.lua;
            PushRef(l);
            int hash = l.ToPointer(-1).GetHashCode();
            l.Pop(1);
            return hash;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        int _oldTop = -1;
        int _next;

        internal LuaFunction(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>Calls the function with the arguments and returns its results (numbers as double).</summary>
        public object[] Call(params object[] args)
        {
            BeginPCall();
            for (int i = 0; args != null && i < args.Length; i++)
            {
                Push(args[i]);
            }
            PCall();
            object[] results = new object[state.lua.GetTop() - _next + 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToLua.ToVarObject(state.lua.Handle, _next + i);
            }
            EndPCall();
            return results;
        }

        public void BeginPCall()
        {
            Lua l = state.lua;
            _oldTop = l.GetTop();
            l.RawGetInteger(LuaRegistry.Index, state.tracebackRef);
            PushRef(l);
            state.callDepth++;
        }

        public void Push(object o)
        {
            ToLua.Push(state.lua.Handle, o);
        }

        public void PushObject(object o)
        {
            ToLua.PushObject(state.lua.Handle, o);
        }

        public void PushValue(object o)
        {
            Push(o);
        }

        /// <summary>Runs the call; a Lua error becomes a LuaException with the traceback.</summary>
        public void PCall()
        {
            Lua l = state.lua;
            int nargs = l.GetTop() - _oldTop - 2;
            if (l.PCall(nargs, -1, _oldTop + 1) != LuaStatus.OK)
            {
                string error = LuaState.ToString(l, -1);
                EndPCall();
                throw new LuaException(error);
            }
            _next = _oldTop + 2;
        }

        /// <summary>The Check* calls read the results in order.</summary>
        public double CheckNumber()
        {
            return LuaDLL.luaL_checknumber(state.lua.Handle, _next++);
        }

        public string CheckString()
        {
            return ToLua.CheckString(state.lua.Handle, _next++);
        }

        public bool CheckBoolean()
        {
            return LuaDLL.luaL_checkboolean(state.lua.Handle, _next++);
        }

        public object CheckObject(Type t)
        {
            return ToLua.CheckObject(state.lua.Handle, _next++, t);
        }

        /// <summary>
        /// Here each of these results is whatever CheckObject gives, cast to the type. ToLua reads
        /// Vector2, Vector3, Vector4, Quaternion and Color results from its Lua-side value tables.
        /// </summary>
        public UnityEngine.Vector2 CheckVector2()
        {
            return (UnityEngine.Vector2)CheckObject(typeof(UnityEngine.Vector2));
        }

        public UnityEngine.Vector3 CheckVector3()
        {
            return (UnityEngine.Vector3)CheckObject(typeof(UnityEngine.Vector3));
        }

        public UnityEngine.Vector4 CheckVector4()
        {
            return (UnityEngine.Vector4)CheckObject(typeof(UnityEngine.Vector4));
        }

        public UnityEngine.Quaternion CheckQuaternion()
        {
            return (UnityEngine.Quaternion)CheckObject(typeof(UnityEngine.Quaternion));
        }

        public UnityEngine.Color CheckColor()
        {
            return (UnityEngine.Color)CheckObject(typeof(UnityEngine.Color));
        }

        public void EndPCall()
        {
            if (_oldTop >= 0)
            {
                state.lua.SetTop(_oldTop);
                _oldTop = -1;
                state.EndCall();
            }
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference)
        {
        }

        /// <summary>t[key], metamethods included.</summary>
        public object this[string key]
        {
            get { return Get(key); }
        }

        public object this[int key]
        {
            get { return Get(key); }
        }

        object Get(object key)
        {
            Lua l = state.lua;
            int top = l.GetTop();
            l.RawGetInteger(LuaRegistry.Index, state.indexRef);
            PushRef(l);
            ToLua.Push(l.Handle, key);
            if (l.PCall(2, 1, 0) != LuaStatus.OK)
            {
                string error = LuaState.ToString(l, -1);
                l.SetTop(top);
                throw new LuaException(error);
            }
            object o = ToLua.ToVarObject(l.Handle, -1);
            l.SetTop(top);
            return o;
        }
    }

    /// <summary>Base of the delegate wrappers that DelegateFactory makes around a Lua function.</summary>
    public class LuaDelegate
    {
        public LuaFunction func;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }
    }
}
