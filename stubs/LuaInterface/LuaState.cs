// Replacement for tolua's LuaState (not served): a Lua 5.4 state through KeraLua with tolua's
// binding calls (modules, classes, enums, static libraries) and script loading through
// LuaFileUtils.Instance.ReadFile (DoFile and Lua's require).
//
// How C# is bound: every C# function that Lua calls goes through one native entry (Dispatch), which
// finds the function by the closure's upvalue and answers true and its results, or false and an
// error message (a C# exception, luaL_throw or toluaL_exception); a small Lua wrapper turns the
// false into error(). So no Lua error ever jumps across C# frames. A class is a Lua table that is
// the metatable of its instances: raw fields are the registered functions, '.get' / '.set' hold the
// registered variables, '.base' the registered base class. C# objects are full userdata holding
// their index in the state's object list.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaState : IDisposable
    {
        const string Prelude = @"
local log, searcher = ...
local rawget, rawset, error, type, tostring, select, setmetatable = rawget, rawset, error, type, tostring, select, setmetatable
local tolua = {}

local function check(ok, ...)
    if ok then return ... end
    error((...), 2)
end

function tolua.wrap(f)
    return function(...) return check(f(...)) end
end
log, searcher = tolua.wrap(log), tolua.wrap(searcher)

function tolua.class(name, base)
    local cls = {['.name'] = name, ['.get'] = {}, ['.set'] = {}, ['.base'] = base}
    local function index(o, k)
        local c = cls
        repeat
            local v = rawget(c, k)
            if v ~= nil then return v end
            local get = rawget(c, '.get')[k]
            if get then return get(o) end
            c = rawget(c, '.base')
        until c == nil
    end
    local function newindex(o, k, v)
        local c = cls
        repeat
            local set = rawget(c, '.set')[k]
            if set then return set(o, v) end
            if rawget(c, '.get')[k] then error(name .. '.' .. tostring(k) .. ' is read-only', 2) end
            c = rawget(c, '.base')
        until c == nil
        if type(o) == 'table' then rawset(o, k, v)
        else error('field or property ' .. tostring(k) .. ' does not exist in ' .. name, 2) end
    end
    cls.__index, cls.__newindex = index, newindex
    return setmetatable(cls, {__index = index, __newindex = newindex})
end

function tolua.find(path)
    local v = _G
    for key in path:gmatch('[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[key]
    end
    return v
end

function tolua.setpath(path, value)
    local t = _G
    for key, dot in path:gmatch('([^%.]+)(%.?)') do
        if dot == '' then t[key] = value return end
        if t[key] == nil then t[key] = {} end
        t = t[key]
    end
end

function print(...)
    local parts = {}
    for i = 1, select('#', ...) do parts[i] = tostring((select(i, ...))) end
    log(table.concat(parts, '\t'))
end

table.insert(package.searchers, 2, searcher)
return tolua
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        // The one native entry for every C# function; kept in a static so it is never collected.
        static readonly KeraLua.LuaFunction dispatch = Dispatch;

        internal Lua lua;
        readonly IntPtr handle;
        // Every C# function handed to Lua stays here for the life of the state; closures hold the index.
        readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeIds = new Stack<int>();
        // The same reference object, or enum value, is always the same userdata while Lua holds it.
        readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> enumIds = new Dictionary<object, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly Dictionary<IntPtr, WeakReference<LuaFunction>> functionCache = new Dictionary<IntPtr, WeakReference<LuaFunction>>();
        // References whose LuaBaseRef was collected; released on the next call, on the main thread.
        readonly ConcurrentQueue<int> releasedRefs = new ConcurrentQueue<int>();
        readonly LuaFunction find, setPath;
        readonly int wrapRef, classRef, tracebackRef, userdataRef, enumUserdataRef;
        string error;
        int moduleDepth;

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = System.Text.Encoding.UTF8;
            handle = lua.Handle;
            states[handle] = this;

            lua.GetGlobal("debug");
            lua.GetField(-1, "traceback");
            tracebackRef = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            userdataRef = NewTableRef("v");
            enumUserdataRef = NewTableRef(null);

            lua.LoadString(Prelude, "=tolua");
            PushRawFunction(Log);
            PushRawFunction(Search);
            if (lua.PCall(2, 1, 0) != LuaStatus.OK) throw new LuaException(lua.ToString(-1, false));
            lua.GetField(-1, "wrap");
            wrapRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "class");
            classRef = lua.Ref(LuaRegistry.Index);
            lua.GetField(-1, "find");
            find = new LuaFunction(lua.Ref(LuaRegistry.Index), this);
            lua.GetField(-1, "setpath");
            setPath = new LuaFunction(lua.Ref(LuaRegistry.Index), this);
            lua.SetTop(0);

            // Objects of types with no registered class of their own get this one.
            PushClass(typeof(object), null, "Object");
            lua.SetTop(0);
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (states.TryGetValue(L, out state)) return state;
            return states[Lua.FromIntPtr(L).MainThread.Handle];
        }

        /// <summary>The KeraLua view of L: the state itself or one of its threads.</summary>
        internal Lua Of(IntPtr L) { return L == handle ? lua : Lua.FromIntPtr(L); }

        int NewTableRef(string mode)
        {
            lua.NewTable();
            if (mode != null)
            {
                lua.NewTable();
                lua.PushString(mode);
                lua.SetField(-2, "__mode");
                lua.SetMetaTable(-2);
            }
            return lua.Ref(LuaRegistry.Index);
        }

        static int Dispatch(IntPtr L)
        {
            LuaState state = Get(L);
            Lua lua = state.Of(L);
            LuaCSFunction function = state.functions[(int)lua.ToInteger(Lua.UpValueIndex(1))];
            state.error = null;
            int count;
            try
            {
                count = function(L);
            }
            catch (Exception e)
            {
                count = 0;
                state.error = e.Message;
            }
            if (state.error != null)
            {
                lua.PushBoolean(false);
                lua.PushString(state.error);
                state.error = null;
                return 2;
            }
            lua.CheckStack(1);
            lua.PushBoolean(true);
            lua.Insert(-count - 1);
            return count + 1;
        }

        /// <summary>Makes the running C# function end in a Lua error with this message.</summary>
        internal void Raise(string message) { error = message ?? "error"; }

        /// <summary>Pushes the native closure for function, which answers ok and results (see Dispatch).</summary>
        void PushRawFunction(LuaCSFunction function)
        {
            lua.PushInteger(functions.Count);
            functions.Add(function);
            lua.PushCClosure(dispatch, 1);
        }

        /// <summary>Pushes a Lua function that calls function and raises its errors.</summary>
        internal void PushFunction(LuaCSFunction function)
        {
            lua.RawGetInteger(LuaRegistry.Index, wrapRef);
            PushRawFunction(function);
            lua.Call(1, 1);
        }

        int Log(IntPtr L)
        {
            Debug.Log(ToLua.ToString(L, 1));
            return 0;
        }

        /// <summary>Lua's require looks here second (after package.preload): the module through LuaFileUtils.</summary>
        int Search(IntPtr L)
        {
            Lua l = Of(L);
            string name = ToLua.CheckString(L, 1);
            byte[] bytes = LuaFileUtils.Instance.ReadFile(name.Replace('.', '/'));
            if (bytes == null)
            {
                l.PushString("\n\tno file '" + name + "' through LuaFileUtils");
                return 1;
            }
            if (l.LoadBuffer(bytes, "@" + name) != LuaStatus.OK) return LuaDLL.luaL_throw(L, l.ToString(-1, false));
            l.PushString(name);
            return 2;
        }

        public void Start() { }

        public void Dispose()
        {
            if (lua == null) return;
            lua.Dispose();
            states.Remove(handle);
            lua = null;
            functions.Clear();
            objects.Clear();
        }

        /// <summary>Calls open (a luaopen_* function), leaving what it returns on the stack.</summary>
        public void OpenLibs(LuaCSFunction open) { open(handle); }

        public void LuaGetField(int index, string key) { lua.GetField(index, key); }

        public void LuaSetField(int index, string key) { lua.SetField(index, key); }

        public void LuaSetTop(int newTop) { lua.SetTop(newTop); }

        public int LuaGC(LuaGCOptions what, int data = 0) { return lua.GarbageCollector((LuaGC)what, data); }

        public void AddSearchPath(string fullPath) { LuaFileUtils.Instance.AddSearchPath(fullPath); }

        public void DoFile(string fileName)
        {
            byte[] bytes = LuaFileUtils.Instance.ReadFile(fileName);
            if (bytes == null) throw new LuaException("cannot open " + fileName + " through LuaFileUtils");
            Run(lua.LoadBuffer(bytes, "@" + fileName));
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            Run(lua.LoadString(chunk, "@" + chunkName));
        }

        void Run(LuaStatus loaded)
        {
            if (loaded != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(message);
            }
            int top = lua.GetTop() - 1;
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            lua.Insert(top + 1);
            Call(top, 0);
            lua.SetTop(top);
        }

        /// <summary>
        /// Calls the function above the traceback at top + 1 with the nargs values above it; an error
        /// becomes a LuaException and the stack goes back to top. On success the results are above top + 1.
        /// </summary>
        internal void Call(int top, int nargs)
        {
            int released;
            while (releasedRefs.TryDequeue(out released)) lua.Unref(LuaRegistry.Index, released);
            if (lua.PCall(nargs, -1, top + 1) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false) ?? "error object is not a string";
                lua.SetTop(top);
                throw new LuaException(message);
            }
        }

        /// <summary>Pushes the traceback function, the top of the stack before it is the returned value.</summary>
        internal int BeginCall()
        {
            int top = lua.GetTop();
            lua.CheckStack(8);
            lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
            return top;
        }

        internal void Release(int reference) { releasedRefs.Enqueue(reference); }

        /// <summary>The global function at a dotted path ("module.func"), or null.</summary>
        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            LuaFunction function = find.LazyCall(name)[0] as LuaFunction;
            if (function != null) function.name = name;
            else if (beLogMiss) Debug.LogWarning("Lua function " + name + " not exists");
            return function;
        }

        /// <summary>Sets the value at a dotted path of globals, making the missing tables on the way.</summary>
        public object this[string fullPath]
        {
            set { setPath.Call(fullPath, value); }
        }

        /// <summary>Opens a module: null for the globals, else a table in the open module (made when missing).</summary>
        public void BeginModule(string name)
        {
            if (name == null) lua.PushGlobalTable();
            else
            {
                lua.PushString(name);
                if (lua.RawGet(-2) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(name);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
            }
            moduleDepth++;
        }

        public void EndModule()
        {
            lua.Pop(1);
            moduleDepth--;
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            PushClass(t, baseType, name ?? t.Name);
        }

        public void EndClass() { lua.Pop(1); }

        /// <summary>An enum's table: its values are read-only variables; values print as their names.</summary>
        public void BeginEnum(Type t)
        {
            PushClass(t, null, t.Name);
            RegFunction("__tostring", ToLua.op_ToString);
        }

        public void EndEnum() { lua.Pop(1); }

        public void BeginStaticLibs(string name) { PushClass(null, null, name); }

        public void EndStaticLibs() { lua.Pop(1); }

        /// <summary>Pushes the class table of t (made once per type) and puts it in the open module as name.</summary>
        void PushClass(Type t, Type baseType, string name)
        {
            int reference;
            if (t != null && classRefs.TryGetValue(t, out reference)) lua.RawGetInteger(LuaRegistry.Index, reference);
            else
            {
                lua.RawGetInteger(LuaRegistry.Index, classRef);
                lua.PushString(t != null ? t.FullName : name);
                if (baseType != null) PushClassOf(lua, baseType);
                else lua.PushNil();
                lua.Call(2, 1);
                lua.PushString("__gc");
                PushFunction(Collect);
                lua.RawSet(-3);
                if (t != null)
                {
                    lua.PushCopy(-1);
                    classRefs[t] = lua.Ref(LuaRegistry.Index);
                }
            }
            if (moduleDepth == 0) return;
            lua.PushString(name);
            lua.PushCopy(-2);
            lua.RawSet(-4);
        }

        /// <summary>Pushes the class of the nearest registered type from t up its bases.</summary>
        void PushClassOf(Lua l, Type t)
        {
            int reference;
            while (!classRefs.TryGetValue(t, out reference)) t = t.BaseType ?? typeof(object);
            l.RawGetInteger(LuaRegistry.Index, reference);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.PushString(name);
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
            if (func == null) return;
            lua.PushString(table);
            lua.RawGet(-2);
            RegFunction(name, func);
            lua.Pop(1);
        }

        /// <summary>Pushes a C# value as Lua has it: nil, boolean, number, string, the referenced Lua value, or userdata.</summary>
        internal void Push(Lua l, object o)
        {
            LuaBaseRef reference = o as LuaBaseRef;
            LuaDelegate target = o is Delegate ? ((Delegate)o).Target as LuaDelegate : null;
            if (o == null) l.PushNil();
            else if (o is string) l.PushString((string)o);
            else if (o is bool) l.PushBoolean((bool)o);
            else if (o is double || o is float || o is decimal) l.PushNumber(Convert.ToDouble(o));
            else if (o.GetType().IsPrimitive) l.PushInteger(Convert.ToInt64(o));
            else if (reference != null) l.RawGetInteger(LuaRegistry.Index, reference.reference);
            else if (target != null) Push(l, target.func);
            else PushUserData(l, o);
        }

        /// <summary>Pushes o as userdata with its type's class as metatable.</summary>
        internal void PushUserData(Lua l, object o)
        {
            bool isEnum = o is Enum;
            Dictionary<object, int> ids = isEnum ? enumIds : o.GetType().IsValueType ? null : objectIds;
            int id;
            l.CheckStack(4);
            l.RawGetInteger(LuaRegistry.Index, isEnum ? enumUserdataRef : userdataRef);
            if (ids != null && ids.TryGetValue(o, out id))
            {
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(1);
            }
            else
            {
                id = freeIds.Count > 0 ? freeIds.Pop() : objects.Count;
                if (id == objects.Count) objects.Add(o);
                else objects[id] = o;
                if (ids != null) ids[o] = id;
            }
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            PushClassOf(l, o.GetType());
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }

        /// <summary>The C# object of a userdata that this state made.</summary>
        internal bool TryGetObject(Lua l, int index, out object o)
        {
            o = null;
            if (l.Type(index) != LuaType.UserData || !l.GetMetaTable(index)) return false;
            l.PushString(".name");
            bool ours = l.RawGet(-2) == LuaType.String;
            l.Pop(2);
            if (ours) o = objects[Marshal.ReadInt32(l.ToUserData(index))];
            return ours;
        }

        /// <summary>__gc of every userdata: the object is let go unless a newer userdata holds it.</summary>
        int Collect(IntPtr L)
        {
            Lua l = Of(L);
            object o;
            if (!TryGetObject(l, 1, out o)) return 0;
            int id = Marshal.ReadInt32(l.ToUserData(1));
            l.RawGetInteger(LuaRegistry.Index, userdataRef);
            bool held = l.RawGetInteger(-1, id) != LuaType.Nil;
            l.Pop(2);
            if (held || objects[id] == null) return 0;
            if (o is Enum) enumIds.Remove(o);
            else if (!o.GetType().IsValueType) objectIds.Remove(o);
            objects[id] = null;
            freeIds.Push(id);
            return 0;
        }

        /// <summary>As tolua's, the same Lua function is the same LuaFunction while C# holds it, so callers can compare them.</summary>
        LuaFunction FunctionOf(Lua l, int index)
        {
            IntPtr p = l.ToPointer(index);
            WeakReference<LuaFunction> known;
            LuaFunction f;
            if (functionCache.TryGetValue(p, out known) && known.TryGetTarget(out f) && f.IsAlive)
            {
                l.RawGetInteger(LuaRegistry.Index, f.reference);
                bool same = l.ToPointer(-1) == p;
                l.Pop(1);
                if (same) return f;
            }
            l.PushCopy(index);
            f = new LuaFunction(l.Ref(LuaRegistry.Index), this);
            functionCache[p] = new WeakReference<LuaFunction>(f);
            return f;
        }

        /// <summary>Any Lua value as C#: null, bool, double, string, LuaTable, LuaFunction or the userdata's object.</summary>
        internal object ToVarObject(Lua l, int index)
        {
            object o;
            switch (l.Type(index))
            {
                case LuaType.Boolean: return l.ToBoolean(index);
                case LuaType.Number: return l.ToNumber(index);
                case LuaType.String: return l.ToString(index, false);
                case LuaType.Table:
                    l.PushCopy(index);
                    return new LuaTable(l.Ref(LuaRegistry.Index), this);
                case LuaType.Function: return FunctionOf(l, index);
                case LuaType.UserData: return TryGetObject(l, index, out o) ? o : null;
                default: return null;
            }
        }
    }
}
