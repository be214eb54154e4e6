/*
 * Binds eNpc_Action for Lua the same way as the other enum wraps: getter-only variables push each
 * named value, IntToEnum converts a number to the enum, and Register sets the TypeTraits and
 * StackTraits delegates for it.
 */
using System;
using LuaInterface;

public class eNpc_ActionWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(eNpc_Action));
		L.RegVar("Action_Rest", get_Action_Rest, null);
		L.RegVar("Action_Walk", get_Action_Walk, null);
		L.RegVar("Action_SIT", get_Action_SIT, null);
		L.RegVar("Action_SIG", get_Action_SIG, null);
		L.RegVar("Action_Max", get_Action_Max, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// These delegates are static per generic type, so they apply to every later push or type
		// check of eNpc_Action, not just this table.
		TypeTraits<eNpc_Action>.Check = CheckType;
		StackTraits<eNpc_Action>.Push = Push;
	}

	static void Push(IntPtr L, eNpc_Action arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(eNpc_Action), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action_Rest(IntPtr L)
	{
		ToLua.Push(L, eNpc_Action.Action_Rest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action_Walk(IntPtr L)
	{
		ToLua.Push(L, eNpc_Action.Action_Walk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action_SIT(IntPtr L)
	{
		ToLua.Push(L, eNpc_Action.Action_SIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action_SIG(IntPtr L)
	{
		ToLua.Push(L, eNpc_Action.Action_SIG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Action_Max(IntPtr L)
	{
		ToLua.Push(L, eNpc_Action.Action_Max);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// A non-number argument reads as 0, which yields (eNpc_Action)0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		eNpc_Action o = (eNpc_Action)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
