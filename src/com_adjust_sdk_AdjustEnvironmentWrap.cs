/*
 * Exposes the AdjustEnvironment enum to Lua as a read-only enum table. Register must run on the
 * LuaState before Lua code uses the table. It adds the Sandbox and Production getters and
 * IntToEnum, then installs CheckType and Push as the type-check and push hooks for this enum.
 */
using System;
using LuaInterface;

public class com_adjust_sdk_AdjustEnvironmentWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(com.adjust.sdk.AdjustEnvironment));
		L.RegVar("Sandbox", get_Sandbox, null);
		L.RegVar("Production", get_Production, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<com.adjust.sdk.AdjustEnvironment>.Check = CheckType;
		StackTraits<com.adjust.sdk.AdjustEnvironment>.Push = Push;
	}

	static void Push(IntPtr L, com.adjust.sdk.AdjustEnvironment arg)
	{
		ToLua.Push(L, arg);
	}

    static bool CheckType(IntPtr L, int pos)
    {
        return TypeChecker.CheckEnumType(typeof(com.adjust.sdk.AdjustEnvironment), L, pos);
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sandbox(IntPtr L)
	{
		ToLua.Push(L, com.adjust.sdk.AdjustEnvironment.Sandbox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Production(IntPtr L)
	{
		ToLua.Push(L, com.adjust.sdk.AdjustEnvironment.Production);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double and the int cast truncates it, so 1.9 passed from Lua
		// becomes 1 before the enum cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		com.adjust.sdk.AdjustEnvironment o = (com.adjust.sdk.AdjustEnvironment)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
