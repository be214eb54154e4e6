/// <summary>
/// Exposes com.adjust.sdk.AdjustSessionSuccess to Lua via ToLua. Register builds the class table,
/// binding a constructor, two methods, tostring and four read-write properties: three strings and
/// the JsonResponse dictionary. Each static callback reads its arguments from Lua stack slots,
/// calls the C# member, pushes any result and returns how many values it pushed. Each callback's
/// catch turns C# exceptions into Lua errors.
/// </summary>
public class com_adjust_sdk_AdjustSessionSuccessWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// All registrations sit between BeginClass, which opens the class table with object as its
		// base, and EndClass, which closes it.
		L.BeginClass(typeof(com.adjust.sdk.AdjustSessionSuccess), typeof(object), null);
		L.RegFunction("BuildJsonResponseFromString", BuildJsonResponseFromString);
		L.RegFunction("GetJsonResponse", GetJsonResponse);
		L.RegFunction("New", _Createcom_adjust_sdk_AdjustSessionSuccess);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Adid", get_Adid, set_Adid);
		L.RegVar("Message", get_Message, set_Message);
		L.RegVar("Timestamp", get_Timestamp, set_Timestamp);
		// Only these four properties are bound, and none of them is a WillRetry flag.
		L.RegVar("JsonResponse", get_JsonResponse, set_JsonResponse);

		L.EndClass();
	}

	/// <summary>
	/// Constructor dispatch works by argument count. Zero arguments calls the parameterless
	/// constructor. With one argument, the string test runs before the
	/// Dictionary&lt;string,string&gt; test, so New(someString) always takes the string overload.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustSessionSuccess(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.adjust.sdk.AdjustSessionSuccess obj = new com.adjust.sdk.AdjustSessionSuccess();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<string>(L, 1))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				com.adjust.sdk.AdjustSessionSuccess obj = new com.adjust.sdk.AdjustSessionSuccess(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<System.Collections.Generic.Dictionary<string, string>>(L, 1))
			{
				System.Collections.Generic.Dictionary<string, string> arg0 = (System.Collections.Generic.Dictionary<string, string>)LuaInterface.ToLua.ToObject(L, 1);
				com.adjust.sdk.AdjustSessionSuccess obj = new com.adjust.sdk.AdjustSessionSuccess(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			
			// Reached for any other argument shape, such as New(a, b), and raised as a Lua error
			// naming the constructor.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustSessionSuccess.New");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Requires exactly two stack values, the instance and then a string. CheckObject and
	/// CheckString raise Lua errors on a mismatch, and the call returns zero results.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuildJsonResponseFromString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)LuaInterface.ToLua.CheckObject<com.adjust.sdk.AdjustSessionSuccess>(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.BuildJsonResponseFromString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the string returned by GetJsonResponse as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetJsonResponse(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)LuaInterface.ToLua.CheckObject<com.adjust.sdk.AdjustSessionSuccess>(L, 1);
			System.String o = obj.GetJsonResponse();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getters read slot 1 without a count check and cast it directly. A nil receiver leads to a
	/// null reference on the property access, which is caught and reported with a message naming
	/// the property.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Adid(System.IntPtr L)
	{
		// Declared before the try so the catch still sees the fetched receiver, or null if
		// fetching failed.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String ret = obj.Adid;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Message(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String ret = obj.Message;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Timestamp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String ret = obj.Timestamp;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
		}
	}

	/// <summary>
	/// Unlike the string getters, which use lua_pushstring, the dictionary is pushed through
	/// PushSealed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_JsonResponse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.Collections.Generic.Dictionary<string,System.Object> ret = obj.JsonResponse;
			LuaInterface.ToLua.PushSealed(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
		}
	}

	/// <summary>
	/// Setters expect the instance in slot 1 and the value in slot 2, and return no results.
	/// CheckString validates the value before it is assigned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Adid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Adid = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Message(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Message = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Timestamp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Timestamp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_JsonResponse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionSuccess obj = (com.adjust.sdk.AdjustSessionSuccess)o;
			// CheckObject with the dictionary type rejects any slot-2 value that is not a
			// Dictionary<string, object> before the cast and the assignment.
			System.Collections.Generic.Dictionary<string, System.Object> arg0 = (System.Collections.Generic.Dictionary<string, System.Object>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, System.Object>));
			obj.JsonResponse = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
		}
	}
}
