/*
 * Exposes eRole_Kind to Lua with read-only member variables, an IntToEnum converter, and the
 * generic check and push hooks set in Register.
 */
using System;
using LuaInterface;

public class eRole_KindWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(eRole_Kind));
		L.RegVar("eRole_Kind_Role", get_eRole_Kind_Role, null);
		L.RegVar("eRole_Kind_Npc", get_eRole_Kind_Npc, null);
		L.RegVar("eRole_Kind_Pet", get_eRole_Kind_Pet, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<eRole_Kind>.Check = CheckType;
		StackTraits<eRole_Kind>.Push = Push;
	}

	static void Push(IntPtr L, eRole_Kind arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		// Returns whether stack slot pos holds a value of this enum type; this is the TypeTraits
		// check installed in Register.
		return TypeChecker.CheckEnumType(typeof(eRole_Kind), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eRole_Kind_Role(IntPtr L)
	{
		ToLua.Push(L, eRole_Kind.eRole_Kind_Role);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eRole_Kind_Npc(IntPtr L)
	{
		ToLua.Push(L, eRole_Kind.eRole_Kind_Npc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eRole_Kind_Pet(IntPtr L)
	{
		ToLua.Push(L, eRole_Kind.eRole_Kind_Pet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The int cast truncates fractional input toward zero, so -1.5 becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		eRole_Kind o = (eRole_Kind)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
