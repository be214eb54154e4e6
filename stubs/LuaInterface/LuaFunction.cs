// Replacement for tolua's LuaBaseRef, LuaFunction, LuaTable and LuaDelegate (not served): C# holds
// a Lua value through a registry reference. An error inside a called function becomes a
// LuaException (with Lua's traceback).
using System;
using System.Reflection;
using KeraLua;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        public string name;
        internal LuaState luaState;
        internal int reference;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        // The finalizer runs on another thread: the reference is only queued, the state releases it.
        ~LuaBaseRef()
        {
            if (luaState != null) luaState.Release(reference);
        }

        public void Dispose()
        {
            if (luaState != null) luaState.Release(reference);
            luaState = null;
            GC.SuppressFinalize(this);
        }

        public bool IsAlive { get { return luaState != null && luaState.lua != null; } }

        static bool IsNull(LuaBaseRef r) { return ReferenceEquals(r, null) || !r.IsAlive; }

        /// <summary>A disposed reference, or one of a closed state, equals null; live ones are equal only to themselves.</summary>
        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b) { return !(a == b); }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        /// <summary>Calls the function with each argument pushed as its own value; returns every result.</summary>
        public object[] LazyCall(params object[] args)
        {
            if (!IsAlive) throw new LuaException("the Lua function " + name + " has been disposed");
            Lua lua = luaState.lua;
            int top = luaState.BeginCall();
            int count = args == null ? 0 : args.Length;
            lua.CheckStack(count + 1);
            lua.RawGetInteger(LuaRegistry.Index, reference);
            for (int i = 0; i < count; i++) luaState.Push(lua, args[i]);
            luaState.Call(top, count);
            object[] results = new object[lua.GetTop() - top - 1];
            for (int i = 0; i < results.Length; i++) results[i] = luaState.ToVarObject(lua, top + 2 + i);
            lua.SetTop(top);
            return results;
        }

        public void Call() { LazyCall(); }

        public void Call(params object[] args) { LazyCall(args); }

        public void Call<T1>(T1 arg1) { LazyCall(arg1); }

        public void Call<T1, T2>(T1 arg1, T2 arg2) { LazyCall(arg1, arg2); }

        public void Call<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3) { LazyCall(arg1, arg2, arg3); }

        public void Call<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4) { LazyCall(arg1, arg2, arg3, arg4); }

        /// <summary>Calls the function and gives its first result as R.</summary>
        public R Invoke<R>() { return First<R>(LazyCall()); }

        public R Invoke<T1, R>(T1 arg1) { return First<R>(LazyCall(arg1)); }

        public R Invoke<T1, T2, R>(T1 arg1, T2 arg2) { return First<R>(LazyCall(arg1, arg2)); }

        public R Invoke<T1, T2, T3, R>(T1 arg1, T2 arg2, T3 arg3) { return First<R>(LazyCall(arg1, arg2, arg3)); }

        public R Invoke<T1, T2, T3, T4, R>(T1 arg1, T2 arg2, T3 arg3, T4 arg4) { return First<R>(LazyCall(arg1, arg2, arg3, arg4)); }

        static R First<R>(object[] results)
        {
            return ToLua.ChangeType<R>(results.Length > 0 ? results[0] : null);
        }
    }

    /// <summary>The target of a delegate made from a Lua function (DelegateFactory's makers derive from it).</summary>
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;
        public MethodInfo method;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }

        public LuaDelegate(LuaFunction func, LuaTable self)
        {
            this.func = func;
            this.self = self;
        }
    }
}
