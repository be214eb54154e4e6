/*
 * Exposes a static FirebaseMessage surface to Lua as a library of the same name. Lua calls pass
 * through these callbacks, which read arguments from the Lua stack, forward them to
 * FirebaseMessage and push any result back. Three callback slots can be read and assigned from
 * Lua, and three status values are read-only. Register must run against the LuaState before Lua
 * code touches the FirebaseMessage table.
 */
using System;
using LuaInterface;

public class FirebaseMessageWrap
{
	/// <summary>
	/// Binds each Lua-visible name to its callback. Entries with a null setter get no assignment
	/// path from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar in between lands in the FirebaseMessage static table that
		// this call opens, so the closing EndStaticLibs must stay paired with it.
		L.BeginStaticLibs("FirebaseMessage");
		L.RegFunction("InitializeFirebase", InitializeFirebase);
		L.RegFunction("SubscribueAsync", SubscribueAsync);
		L.RegFunction("UnsubscribueAsync", UnsubscribueAsync);
		// These three delegate slots have both getter and setter, so Lua can install its own
		// handler functions.
		L.RegVar("OnInitialized", get_OnInitialized, set_OnInitialized);
		L.RegVar("OnMessageReceived", get_OnMessageReceived, set_OnMessageReceived);
		L.RegVar("OnTokenReceived", get_OnTokenReceived, set_OnTokenReceived);
		L.RegVar("DependencyStatus", get_DependencyStatus, null);
		L.RegVar("Initialized", get_Initialized, null);
		L.RegVar("Token", get_Token, null);
		L.EndStaticLibs();
	}
	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a function pointer under
	/// ahead-of-time compilation. Like every callback here, it returns how many values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeFirebase(IntPtr L)
	{
		try
		{
			// Any argument passed from Lua makes this fail, and the catch turns the failure into a
			// Lua error.
			ToLua.CheckArgsCount(L, 0);
			FirebaseMessage.InitializeFirebase();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubscribueAsync(IntPtr L)
	{
		try
		{
			// The argument count picks the overload. For example, ("news") calls the one-argument
			// form, and ("news", fn) wraps fn as an Action and calls the form that takes a
			// completion callback.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				FirebaseMessage.SubscribueAsync(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				Action arg1 = (Action)ToLua.CheckDelegate<Action>(L, 2);
				FirebaseMessage.SubscribueAsync(arg0, arg1);
				return 0;
			}
			// Counts other than 1 or 2, including zero, end up here as a Lua error.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: FirebaseMessage.SubscribueAsync");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnsubscribueAsync(IntPtr L)
	{
		try
		{
			// Uses the same count-based dispatch as SubscribueAsync.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				FirebaseMessage.UnsubscribueAsync(arg0);
				return 0;
			}
			else if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				Action arg1 = (Action)ToLua.CheckDelegate<Action>(L, 2);
				FirebaseMessage.UnsubscribueAsync(arg0, arg1);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: FirebaseMessage.UnsubscribueAsync");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnInitialized(IntPtr L)
	{
		try
		{
			// Pushes whatever delegate is currently stored, so Lua gets back the handler it
			// assigned earlier.
			ToLua.Push(L, FirebaseMessage.OnInitialized);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnMessageReceived(IntPtr L)
	{
		try
		{
			ToLua.Push(L, FirebaseMessage.OnMessageReceived);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnTokenReceived(IntPtr L)
	{
		try
		{
			ToLua.Push(L, FirebaseMessage.OnTokenReceived);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DependencyStatus(IntPtr L)
	{
		try
		{
			// Boxing to Enum selects the enum overload of Push.
			ToLua.Push(L, (Enum)FirebaseMessage.DependencyStatus);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Initialized(IntPtr L)
	{
		try
		{
			// Pushed as a plain Lua boolean.
			LuaDLL.lua_pushboolean(L, FirebaseMessage.Initialized);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Token(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushstring(L, FirebaseMessage.Token);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnInitialized(IntPtr L)
	{
		try
		{
			// The assigned value is read from stack slot 2, and slot 1 is left unread.
			// CheckDelegate converts the Lua function into an Action.
			Action arg0 = (Action)ToLua.CheckDelegate<Action>(L, 2);
			FirebaseMessage.OnInitialized = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnMessageReceived(IntPtr L)
	{
		try
		{
			// Incoming notifications reach Lua through this delegate. Each handler receives a
			// FirebaseNotification object, whose fields the notification wrapper exposes.
			Action<Firebase.Messaging.FirebaseNotification> arg0 = (Action<Firebase.Messaging.FirebaseNotification>)ToLua.CheckDelegate<Action<Firebase.Messaging.FirebaseNotification>>(L, 2);
			FirebaseMessage.OnMessageReceived = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnTokenReceived(IntPtr L)
	{
		try
		{
			// The token handler receives a single string argument.
			Action<string> arg0 = (Action<string>)ToLua.CheckDelegate<Action<string>>(L, 2);
			FirebaseMessage.OnTokenReceived = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
