/*
 * Exposes the Firebase.DependencyStatus enum to Lua as a table of read-only members plus an
 * IntToEnum converter. Register also installs type-check and push hooks for the enum type, so
 * other wrappers can move this enum across the Lua boundary, such as the DependencyStatus getter
 * in the FirebaseMessage wrapper.
 */
using System;
using LuaInterface;

public class Firebase_DependencyStatusWrap
{
	public static void Register(LuaState L)
	{
		// Opens the table for this enum. Each member getter registered before EndEnum becomes a
		// read-only field of it.
		L.BeginEnum(typeof(Firebase.DependencyStatus));
		L.RegVar("Available", get_Available, null);
		L.RegVar("UnavailableDisabled", get_UnavailableDisabled, null);
		L.RegVar("UnavailableInvalid", get_UnavailableInvalid, null);
		L.RegVar("UnavilableMissing", get_UnavilableMissing, null);
		L.RegVar("UnavailablePermission", get_UnavailablePermission, null);
		L.RegVar("UnavailableUpdaterequired", get_UnavailableUpdaterequired, null);
		L.RegVar("UnavailableUpdating", get_UnavailableUpdating, null);
		L.RegVar("UnavailableOther", get_UnavailableOther, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// Both hooks are set after EndEnum, so the enum's table is already complete when they take
		// effect.
		TypeTraits<Firebase.DependencyStatus>.Check = CheckType;
		StackTraits<Firebase.DependencyStatus>.Push = Push;
	}

	/// <summary>
	/// Boxing to Enum routes the value through the library's general enum push.
	/// </summary>
	static void Push(IntPtr L, Firebase.DependencyStatus arg)
	{
		ToLua.Push(L, (Enum)arg);
	}

	static bool CheckType(IntPtr L, int pos)
	{
		return TypeChecker.CheckEnumType(typeof(Firebase.DependencyStatus), L, pos);
	}

	/// <summary>
	/// Each member getter ignores the stack contents and pushes one fixed value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Available(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.Available);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailableDisabled(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailableDisabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailableInvalid(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailableInvalid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavilableMissing(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavilableMissing);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailablePermission(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailablePermission);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailableUpdaterequired(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailableUpdaterequired);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailableUpdating(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailableUpdating);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnavailableOther(IntPtr L)
	{
		ToLua.Push(L, Firebase.DependencyStatus.UnavailableOther);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads slot 1 without an argument-count check. Lua's tonumber gives 0 for a non-number,
		// and the int cast truncates toward zero, so 2.7 becomes 2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast does not validate, so an integer matching no member still produces a
		// DependencyStatus value.
		Firebase.DependencyStatus o = (Firebase.DependencyStatus)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
