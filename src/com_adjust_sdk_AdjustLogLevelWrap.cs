/*
 * Exposes the com.adjust.sdk.AdjustLogLevel enum to Lua as a set of constants plus an IntToEnum
 * converter. It also installs push and type-check hooks so that ToLua's generic code can move this
 * enum between C# and the Lua stack.
 */
using System;
using LuaInterface;

public class com_adjust_sdk_AdjustLogLevelWrap {
	public static void Register(LuaState L) {
		L.BeginEnum(typeof(com.adjust.sdk.AdjustLogLevel));
		// Passing null as the setter registers each member with a getter only.
		L.RegVar("Verbose", get_Verbose, null);
		L.RegVar("Debug", get_Debug, null);
		L.RegVar("Info", get_Info, null);
		L.RegVar("Warn", get_Warn, null);
		L.RegVar("Error", get_Error, null);
		L.RegVar("Assert", get_Assert, null);
		L.RegVar("Suppress", get_Suppress, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These hooks are set after EndEnum. From then on, ToLua's generic checking and pushing
		// for this enum type go through CheckType and Push.
		LuaInterface.TypeTraits<com.adjust.sdk.AdjustLogLevel>.Check = CheckType;
		LuaInterface.StackTraits<com.adjust.sdk.AdjustLogLevel>.Push = Push;
	}

	static void Push(IntPtr L, com.adjust.sdk.AdjustLogLevel arg) {
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos) {
		return TypeChecker.CheckEnumType(typeof(com.adjust.sdk.AdjustLogLevel), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Verbose(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Verbose);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Debug(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Debug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Info);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Warn(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Warn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Error(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Error);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Assert(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Assert);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Suppress(IntPtr L) {
		ToLua.Push(L, com.adjust.sdk.AdjustLogLevel.Suppress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// lua_tonumber yields 0 for a value that is neither a number nor a numeric string, and the
		// int cast truncates, so 2.7 becomes 2. No range check follows, so any integer becomes an
		// AdjustLogLevel value, whether or not it matches a named member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		com.adjust.sdk.AdjustLogLevel o = (com.adjust.sdk.AdjustLogLevel)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
