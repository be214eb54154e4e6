/*
 * Publishes the eDirection enum to Lua as a read-only table: each named member is a getter-only
 * variable that pushes the enum value, and IntToEnum turns a Lua number back into an eDirection.
 * Register also puts CheckType and Push into the generic TypeTraits and StackTraits slots, so once
 * Register has run, generic marshalling code uses them for this enum.
 */
using System;
using LuaInterface;

public class eDirectionWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(eDirection));
		// Passing null as the setter makes each member read-only from Lua.
		L.RegVar("top", get_top, null);
		L.RegVar("right_top", get_right_top, null);
		L.RegVar("right", get_right, null);
		L.RegVar("right_under", get_right_under, null);
		L.RegVar("under", get_under, null);
		L.RegVar("left_under", get_left_under, null);
		L.RegVar("left", get_left, null);
		L.RegVar("left_top", get_left_top, null);
		L.RegVar("Dir_Max", get_Dir_Max, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<eDirection>.Check = CheckType;
		StackTraits<eDirection>.Push = Push;
	}

	static void Push(IntPtr L, eDirection arg)
	{
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(eDirection), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_top(IntPtr L)
	{
		ToLua.Push(L, eDirection.top);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_right_top(IntPtr L)
	{
		ToLua.Push(L, eDirection.right_top);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_right(IntPtr L)
	{
		ToLua.Push(L, eDirection.right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_right_under(IntPtr L)
	{
		ToLua.Push(L, eDirection.right_under);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_under(IntPtr L)
	{
		ToLua.Push(L, eDirection.under);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_left_under(IntPtr L)
	{
		ToLua.Push(L, eDirection.left_under);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_left(IntPtr L)
	{
		ToLua.Push(L, eDirection.left);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_left_top(IntPtr L)
	{
		ToLua.Push(L, eDirection.left_top);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dir_Max(IntPtr L)
	{
		ToLua.Push(L, eDirection.Dir_Max);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 for a non-number argument instead of raising an error, and the cast
		// truncates, so 2.9 yields the value 2. The enum cast keeps any int, whether or not it is
		// a named member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		eDirection o = (eDirection)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
