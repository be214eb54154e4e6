// Replacement for tolua's LuaDLL (not served): the raw Lua calls that the wraps make, on the
// lua_State they are given, handing on to KeraLua (Lua 5.4). luaL_throw and toluaL_exception do not
// jump out of C#: they leave the message with the state and the wrap returns; the state's dispatcher
// then raises it as a Lua error. tolua's bundled C libraries (pb, struct, lpeg, cjson) have no served
// package and no caller in the project: their luaopen_* open an empty module.
using System;
using KeraLua;

namespace LuaInterface
{
    /// <summary>A C# function that Lua calls: it reads its arguments from the stack of L and returns how many results it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a function that native code calls back (needed for AOT builds; nothing to do here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>Marks a member that the wrap generator leaves out of Lua.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute { }

    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = (int)LuaRegistry.Index;
    }

    /// <summary>The options of lua_gc, with Lua 5.4's values.</summary>
    public enum LuaGCOptions
    {
        LUA_GCCOLLECT = 2,
    }

    public static class LuaDLL
    {
        static Lua Of(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return Of(L).GetTop(); }

        /// <summary>Pushes nil for a null string.</summary>
        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) Of(L).PushNil();
            else Of(L).PushString(str);
        }

        public static void lua_pushboolean(IntPtr L, bool value) { Of(L).PushBoolean(value); }

        public static void lua_pushinteger(IntPtr L, long n) { Of(L).PushInteger(n); }

        public static void lua_pushnumber(IntPtr L, double number) { Of(L).PushNumber(number); }

        /// <summary>The number at index, or 0 when it is not a number.</summary>
        public static double lua_tonumber(IntPtr L, int index) { return Of(L).ToNumber(index); }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua lua = Of(L);
            if (!lua.IsNumber(stackPos)) throw ToLua.ArgError(L, stackPos, "number");
            return lua.ToNumber(stackPos);
        }

        /// <summary>Only a Lua boolean is taken: nil and numbers are refused.</summary>
        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua lua = Of(L);
            if (lua.Type(stackPos) != LuaType.Boolean) throw ToLua.ArgError(L, stackPos, "boolean");
            return lua.ToBoolean(stackPos);
        }

        /// <summary>Raises message as a Lua error once the calling wrap returns this value.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            LuaState.Get(L).Raise(message);
            return 0;
        }

        public static int toluaL_exception(IntPtr L, Exception e)
        {
            return luaL_throw(L, e.Message);
        }

        /// <summary>With no object (a nil self) the error is msg; otherwise the exception's message.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o, string msg)
        {
            return luaL_throw(L, o == null ? msg : e.Message);
        }

        /// <summary>A Lua integer, or a float with no fraction, as a long.</summary>
        public static long tolua_checkint64(IntPtr L, int stackPos)
        {
            Lua lua = Of(L);
            if (lua.IsInteger(stackPos)) return lua.ToInteger(stackPos);
            if (lua.Type(stackPos) == LuaType.Number)
            {
                double d = lua.ToNumber(stackPos);
                if (d == Math.Floor(d) && Math.Abs(d) < 9.2e18) return (long)d;
            }
            throw ToLua.ArgError(L, stackPos, "int64");
        }

        /// <summary>Lua 5.4 integers are 64 bits, so the long is pushed as it is.</summary>
        public static void tolua_pushint64(IntPtr L, long n) { Of(L).PushInteger(n); }

        public static int luaopen_pb(IntPtr L) { return OpenEmpty(L); }

        public static int luaopen_struct(IntPtr L) { return OpenEmpty(L); }

        public static int luaopen_lpeg(IntPtr L) { return OpenEmpty(L); }

        public static int luaopen_cjson(IntPtr L) { return OpenEmpty(L); }

        public static int luaopen_cjson_safe(IntPtr L) { return OpenEmpty(L); }

        static int OpenEmpty(IntPtr L)
        {
            Of(L).NewTable();
            return 1;
        }
    }
}
