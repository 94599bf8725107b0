// Stand-in for ToLua's LuaInterface.LuaState: one Lua 5.4 state (KeraLua) with modules, classes, enums, search paths and C# objects as userdata.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    /// <summary>
    /// Runs the bootstrap chunk once and keeps the seven helpers it returns as registry references.
    /// Class tables are made on first use by ClassRef and linked to the C# base type's table
    /// through '.base'. BeginModule, BeginClass, RegFunction, RegVar and EndClass all work on the
    /// table at the top of the stack, so every Begin must be paired with its End. Each userdata
    /// holds an int index into _objects; reference objects and enums get one userdata each through
    /// the weak-valued ubox table, and __gc (Collect) frees the slot for reuse. Every C# function
    /// runs through one shared trampoline, which finds the delegate by its index in the static
    /// _functions list.
    /// </summary>
    public delegate int LuaCSFunction(IntPtr L);

    public class LuaState
    {
        // Class tables hold functions, '.get'/'.set' tables of accessors and '.base', the base class's table;
        // the same table is the metatable of the type's userdata. A C# function is called through wrap's
        // closure, which turns the error marker that the trampoline returns into a Lua error.
        const string Bootstrap = @"
local sentinel, ubox = {}, setmetatable({}, {__mode = 'v'})
local rawget, rawset, select, error, type, tostring = rawget, rawset, select, error, type, tostring
local function check(...)
    if (...) == sentinel then error(select(2, ...), 2) end
    return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function get(c, self, k)
    repeat
        local v = rawget(c, k)
        if v ~= nil then return v end
        local g = rawget(c, '.get')[k]
        if g then return g(self) end
        c = rawget(c, '.base')
    until c == nil
end
local function set(c, self, k, v)
    repeat
        local s = rawget(c, '.set')[k]
        if s then return s(self, v) end
        if rawget(c, '.get')[k] then error('field ' .. tostring(k) .. ' is read-only', 2) end
        c = rawget(c, '.base')
    until c == nil
    if type(self) ~= 'table' then error('field or property ' .. tostring(k) .. ' does not exist', 2) end
    rawset(self, k, v)
end
local function class(c, gc)
    c['.get'], c['.set'], c.__gc = {}, {}, gc
    c.__index = function(self, k) return get(c, self, k) end
    c.__newindex = function(self, k, v) return set(c, self, k, v) end
    return setmetatable(c, {__index = c.__index, __newindex = c.__newindex})
end
local function find(path)
    local v = _G
    for k in string.gmatch(path, '[^.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[k]
    end
    return v
end
local function index(t, k) return t[k] end
return sentinel, ubox, wrap, class, find, index, debug.traceback
";

        static readonly Dictionary<IntPtr, LuaState> _states = new Dictionary<IntPtr, LuaState>();
        // Every registered function, kept alive while native code may call it.
        static readonly List<LuaCSFunction> _functions = new List<LuaCSFunction>();
        static readonly KeraLua.LuaFunction _trampoline = Trampoline;
        [ThreadStatic] internal static bool raised;

        internal readonly Lua lua;
        internal readonly int sentinelRef, uboxRef, wrapRef, classRef, findRef, indexRef, tracebackRef;
        readonly int _gcRef;
        readonly List<string> _searchPaths = new List<string>();
        readonly Dictionary<Type, int> _classes = new Dictionary<Type, int>();
        readonly List<object> _objects = new List<object>();
        readonly Stack<int> _free = new Stack<int>();
        readonly Dictionary<object, int> _ids = new Dictionary<object, int>(new IdentityComparer());
        readonly List<LuaBaseRef> _delayed = new List<LuaBaseRef>();
        internal int callDepth;

        public LuaState()
        {
            lua = new Lua(true);
            _states[lua.Handle] = this;
            int top = lua.GetTop();
            lua.LoadString(Bootstrap, "tolua");
            lua.Call(0, 7);
            tracebackRef = lua.Ref(LuaRegistry.Index);
            indexRef = lua.Ref(LuaRegistry.Index);
            findRef = lua.Ref(LuaRegistry.Index);
            classRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            uboxRef = lua.Ref(LuaRegistry.Index);
            sentinelRef = lua.Ref(LuaRegistry.Index);
            PushFunction(Collect);
            _gcRef = lua.Ref(LuaRegistry.Index);
            // `ev + f` and `ev - f` on an event's EventObject give the EventObject that its setter applies.
            PushClass(typeof(EventObject));
            RegFunction("__add", L => EventObject.Combine(L, EventOp.Add));
            RegFunction("__sub", L => EventObject.Combine(L, EventOp.Sub));
            lua.SetTop(top);
        }

        public static LuaState Get(IntPtr L)
        {
            LuaState state;
            return _states.TryGetValue(L, out state) ? state : _states[Lua.FromIntPtr(L).MainThread.Handle];
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                lua.PushGlobalTable();
                return;
            }

            PushString(lua, name);
            if (lua.RawGet(-2) != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                PushString(lua, name);
                lua.PushCopy(-2);
                lua.RawSet(-4);
            }
        }

        public void EndModule()
        {
            lua.Pop(1);
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            PushClass(t);
            if (baseType != null && baseType != t)
            {
                PushString(lua, ".base");
                PushClass(baseType);
                lua.RawSet(-3);
            }
            PushString(lua, name ?? t.Name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        public void EndClass()
        {
            lua.Pop(1);
        }

        public void BeginEnum(Type t)
        {
            BeginClass(t, null);
        }

        public void EndEnum()
        {
            EndClass();
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushString(lua, name);
            PushFunction(func);
            lua.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            RegAccessor(".get", name, get);
            RegAccessor(".set", name, set);
        }

        void RegAccessor(string table, string name, LuaCSFunction func)
        {
            if (func == null)
            {
                return;
            }
            PushString(lua, table);
            lua.RawGet(-2);
            RegFunction(name, func);
            lua.Pop(1);
        }

        /// <summary>Adds a folder that DoFile and require look in.</summary>
        public void AddSearchPath(string fullPath)
        {
            fullPath = fullPath.Replace('\\', '/').TrimEnd('/');
            _searchPaths.Add(fullPath);
            Run(Encoding.UTF8.GetBytes("package.path = ... .. '/?.lua;' .. package.path"), "AddSearchPath", fullPath);
        }

        public void DoFile(string fileName)
        {
            string path = null;
            for (int i = 0; path == null && i < _searchPaths.Count; i++)
            {
                string p = _searchPaths[i] + "/" + fileName;
                path = File.Exists(p) ? p : null;
            }
            path = path ?? (File.Exists(fileName) ? fileName : null);
            if (path == null)
            {
                throw new LuaException("cannot open " + fileName);
            }
            Run(File.ReadAllBytes(path), "@" + fileName);
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        void Run(byte[] chunk, string chunkName, string arg = null)
        {
            int top = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            if (lua.LoadBuffer(chunk, chunkName) == LuaStatus.OK)
            {
                PushString(lua, arg);
                if (lua.PCall(1, 0, top + 1) == LuaStatus.OK)
                {
                    lua.SetTop(top);
                    return;
                }
            }
            string error = ToString(lua, -1);
            lua.SetTop(top);
            throw new LuaException(error);
        }

        /// <summary>The function at a dotted path from the globals ("A.B"), or null.</summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            PushPath(name);
            if (lua.Type(-1) == LuaType.Function)
            {
                return new LuaFunction(this, lua.Ref(LuaRegistry.Index));
            }
            lua.Pop(1);
            if (beLogMiss)
            {
                Debugger.LogError("Lua function {0} not exists", name);
            }
            return null;
        }

        public object this[string fullPath]
        {
            get
            {
                PushPath(fullPath);
                object o = ToLua.ToVarObject(lua.Handle, -1);
                lua.Pop(1);
                return o;
            }
        }

        void PushPath(string path)
        {
            lua.RawGetInteger(LuaRegistry.Index, findRef);
            PushString(lua, path);
            if (lua.PCall(1, 1, 0) != LuaStatus.OK)
            {
                lua.Pop(1);
                lua.PushNil();
            }
        }

        /// <summary>Disposes the reference once no call from C# into Lua is running.</summary>
        public void DelayDispose(LuaBaseRef br)
        {
            _delayed.Add(br);
            if (callDepth == 0)
            {
                EndCall();
            }
        }

        internal void EndCall()
        {
            if (callDepth > 0 && --callDepth > 0)
            {
                return;
            }
            for (int i = 0; i < _delayed.Count; i++)
            {
                _delayed[i].Dispose();
            }
            _delayed.Clear();
        }

        /// <summary>Pushes the object as userdata whose metatable is its type's class table; one userdata per live object.</summary>
        internal void PushObject(Lua l, object o)
        {
            bool keyed = !o.GetType().IsValueType || o is Enum;
            int id;
            if (keyed && _ids.TryGetValue(o, out id))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            id = _free.Count > 0 ? _free.Pop() : _objects.Count;
            if (id == _objects.Count)
            {
                _objects.Add(o);
            }
            else
            {
                _objects[id] = o;
            }
            if (keyed)
            {
                _ids[o] = id;
            }
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            l.RawGetInteger(LuaRegistry.Index, ClassRef(l, o.GetType()));
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        internal object ToObject(Lua l, int index)
        {
            if (l.Type(index) != LuaType.UserData || !l.GetMetaTable(index))
            {
                return null;
            }
            PushString(l, ".get");
            bool ours = l.RawGet(-2) == LuaType.Table;
            l.Pop(2);
            return ours ? _objects[Marshal.ReadInt32(l.ToUserData(index))] : null;
        }

        static int Collect(IntPtr L)
        {
            LuaState state = Get(L);
            int id = Marshal.ReadInt32(Lua.FromIntPtr(L).ToUserData(1));
            object o = state._objects[id];
            int known;
            if (o != null && state._ids.TryGetValue(o, out known) && known == id)
            {
                state._ids.Remove(o);
            }
            state._objects[id] = null;
            state._free.Push(id);
            return 0;
        }

        void PushClass(Type t)
        {
            lua.RawGetInteger(LuaRegistry.Index, ClassRef(lua, t));
        }

        /// <summary>The registry reference of the type's class table, made on first use with the C# base type's as its base.</summary>
        int ClassRef(Lua l, Type t)
        {
            int r;
            if (_classes.TryGetValue(t, out r))
            {
                return r;
            }
            l.RawGetInteger(LuaRegistry.Index, classRef);
            l.NewTable();
            l.RawGetInteger(LuaRegistry.Index, _gcRef);
            l.Call(2, 1);
            r = l.Ref(LuaRegistry.Index);
            _classes[t] = r;
            if (t != typeof(object))
            {
                int b = ClassRef(l, t.BaseType ?? typeof(object));
                l.RawGetInteger(LuaRegistry.Index, r);
                PushString(lua, ".base");
                l.RawGetInteger(LuaRegistry.Index, b);
                l.RawSet(-3);
                l.Pop(1);
            }
            return r;
        }

        /// <summary>Pushes the C# function as a Lua function (wrap's closure over the trampoline).</summary>
        internal void PushFunction(LuaCSFunction func)
        {
            lock (_functions)
            {
                _functions.Add(func);
                lua.RawGetInteger(LuaRegistry.Index, wrapRef);
                lua.PushInteger(_functions.Count - 1);
            }
            lua.PushCClosure(_trampoline, 1);
            lua.Call(1, 1);
        }

        /// <summary>Calls the C# function; an error it raised (or an exception it let out) goes back as the marker and message.</summary>
        static int Trampoline(IntPtr L)
        {
            try
            {
                Lua l = Lua.FromIntPtr(L);
                LuaCSFunction func;
                lock (_functions)
                {
                    func = _functions[(int)l.ToInteger(Lua.UpValueIndex(1))];
                }
                raised = false;
                int n;
                try
                {
                    n = func(L);
                }
                catch (Exception e)
                {
                    n = LuaDLL.toluaL_exception(L, e);
                }
                if (!raised)
                {
                    return n;
                }
                raised = false;
                l.RawGetInteger(LuaRegistry.Index, Get(L).sentinelRef);
                l.Insert(-2);
                return 2;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 0;
            }
        }

        internal static void PushString(Lua l, string s)
        {
            if (s == null)
            {
                l.PushNil();
            }
            else
            {
                l.PushBuffer(Encoding.UTF8.GetBytes(s));
            }
        }

        internal static string ToString(Lua l, int index)
        {
            LuaType t = l.Type(index);
            if (t != LuaType.String && t != LuaType.Number)
            {
                return null;
            }
            return Encoding.UTF8.GetString(l.ToBuffer(index, false));
        }

        sealed class IdentityComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
