/*
 * Exposes AdjustEventFailure to Lua as a class, and Register must run first. It maps New to an
 * overloaded constructor and adds two instance methods, __tostring, and seven properties backed by
 * getter and setter callbacks. Each callback reads the Lua stack of L, with the instance at index
 * 1 and any new value at index 2. It calls the C# member, pushes any result and returns how many
 * values it left for Lua. Exceptions are caught in each callback and handed to toluaL_exception
 * instead of propagating out of it.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class com_adjust_sdk_AdjustEventFailureWrap
{
	public static void Register(LuaState L)
	{
		// Registered with System.Object as its base and no extra metatable; every RegVar here
		// pairs a getter with a setter, so each listed property can be both read and assigned from
		// Lua.
		L.BeginClass(typeof(com.adjust.sdk.AdjustEventFailure), typeof(System.Object), null);
		L.RegFunction("BuildJsonResponseFromString", BuildJsonResponseFromString);
		L.RegFunction("GetJsonResponse", GetJsonResponse);
		L.RegFunction("New", _Createcom_adjust_sdk_AdjustEventFailure);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Adid", get_Adid, set_Adid);
		L.RegVar("Message", get_Message, set_Message);
		L.RegVar("Timestamp", get_Timestamp, set_Timestamp);
		L.RegVar("EventToken", get_EventToken, set_EventToken);
		L.RegVar("CallbackId", get_CallbackId, set_CallbackId);
		L.RegVar("WillRetry", get_WillRetry, set_WillRetry);
		L.RegVar("JsonResponse", get_JsonResponse, set_JsonResponse);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustEventFailure(IntPtr L)
	{
		try
		{
			// The overload is picked by argument count and type: no arguments uses the default
			// constructor, one string uses the string overload, and one Dictionary<string, string>
			// uses the dictionary overload. The string test runs first, so a string argument never
			// reaches the dictionary test.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.adjust.sdk.AdjustEventFailure obj = new com.adjust.sdk.AdjustEventFailure();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<string>(L, 1))
			{
				string arg0 = ToLua.ToString(L, 1);
				com.adjust.sdk.AdjustEventFailure obj = new com.adjust.sdk.AdjustEventFailure(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes<Dictionary<string, string>>(L, 1))
			{
				// CheckTypes has already matched the type, so the plain ToObject cast here is
				// expected to succeed.
				Dictionary<string, string> arg0 = (Dictionary<string, string>)ToLua.ToObject(L, 1);
				com.adjust.sdk.AdjustEventFailure obj = new com.adjust.sdk.AdjustEventFailure(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			// Two or more arguments, or a single argument of any other type, end here with a Lua
			// error naming the constructor.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustEventFailure.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BuildJsonResponseFromString(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required, the instance and the string, as in a Lua
			// colon call failure:BuildJsonResponseFromString(text); nothing is returned to Lua.
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)ToLua.CheckObject<com.adjust.sdk.AdjustEventFailure>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.BuildJsonResponseFromString(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetJsonResponse(IntPtr L)
	{
		try
		{
			// Only the instance is expected; the string result becomes the single return value.
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)ToLua.CheckObject<com.adjust.sdk.AdjustEventFailure>(L, 1);
			string o = obj.GetJsonResponse();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Adid(IntPtr L)
	{
		// Declared before the try so the catch can pass it, possibly still null, to
		// toluaL_exception together with the nil-index message.
		object o = null;

		try
		{
			// ToObject does no type check here; a nil at index 1 yields null, the property read
			// then throws, and the catch turns that into a Lua error. Every getter and setter
			// below follows this same pattern.
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string ret = obj.Adid;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Message(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string ret = obj.Message;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Timestamp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string ret = obj.Timestamp;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventToken(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string ret = obj.EventToken;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventToken on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CallbackId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string ret = obj.CallbackId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CallbackId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WillRetry(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			bool ret = obj.WillRetry;
			// WillRetry goes to Lua as a boolean rather than a string like the other getters.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WillRetry on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_JsonResponse(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			Dictionary<string, object> ret = obj.JsonResponse;
			// The dictionary is pushed with PushSealed instead of lua_pushstring like the string
			// properties.
			ToLua.PushSealed(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Adid(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			// CheckString reads the new value from index 2 and throws for values it cannot accept,
			// which ends up in the catch below.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Adid = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Message(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Message = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Timestamp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Timestamp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EventToken(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.EventToken = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventToken on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CallbackId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.CallbackId = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index CallbackId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WillRetry(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			// luaL_checkboolean requires a boolean at index 2 for the new WillRetry value.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.WillRetry = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index WillRetry on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_JsonResponse(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustEventFailure obj = (com.adjust.sdk.AdjustEventFailure)o;
			// The new value must be a C# object that passes the check against
			// typeof(Dictionary<string, object>) before the cast.
			Dictionary<string, object> arg0 = (Dictionary<string, object>)ToLua.CheckObject(L, 2, typeof(Dictionary<string, object>));
			obj.JsonResponse = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
		}
	}
}
