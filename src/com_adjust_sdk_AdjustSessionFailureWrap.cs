/// <summary>
/// Exposes com.adjust.sdk.AdjustSessionFailure to Lua scripts through ToLua. Register builds the
/// Lua class, binding a constructor, two instance methods, a tostring metamethod and five
/// read-write properties to the static callbacks below. Each callback receives the raw Lua state
/// and reads its arguments from stack slots, with slot 1 holding the target object for instance
/// members. It then calls the C# member, pushes any result and returns how many values it pushed.
/// Every callback catches C# exceptions and turns them into Lua errors, so they never cross the
/// native boundary.
/// </summary>
public class com_adjust_sdk_AdjustSessionFailureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table with object as its base, and EndClass closes it. Every
		// RegFunction and RegVar call sits between the two, so new members belong inside that
		// span.
		L.BeginClass(typeof(com.adjust.sdk.AdjustSessionFailure), typeof(object), null);
		L.RegFunction("BuildJsonResponseFromString", BuildJsonResponseFromString);
		L.RegFunction("GetJsonResponse", GetJsonResponse);
		L.RegFunction("New", _Createcom_adjust_sdk_AdjustSessionFailure);
		// __tostring sends Lua's tostring() on an instance to the library's generic ToString
		// bridge.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter callback. A Lua read such as failure.Adid, or
		// an assignment to it, goes through the matching get_ or set_ function below.
		L.RegVar("Adid", get_Adid, set_Adid);
		L.RegVar("Message", get_Message, set_Message);
		L.RegVar("Timestamp", get_Timestamp, set_Timestamp);
		L.RegVar("WillRetry", get_WillRetry, set_WillRetry);
		L.RegVar("JsonResponse", get_JsonResponse, set_JsonResponse);

		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets native Lua call this static method under
	/// ahead-of-time compilation, and any new callback needs it as well. New picks a constructor by
	/// the number and type of its arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustSessionFailure(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. No arguments selects the default
			// constructor, one string selects the string constructor, and one
			// Dictionary<string,string> selects the dictionary constructor. The string check runs
			// first, so a string argument never reaches the dictionary branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				com.adjust.sdk.AdjustSessionFailure obj = new com.adjust.sdk.AdjustSessionFailure();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<string>(L, 1))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				com.adjust.sdk.AdjustSessionFailure obj = new com.adjust.sdk.AdjustSessionFailure(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes<System.Collections.Generic.Dictionary<string, string>>(L, 1))
			{
				System.Collections.Generic.Dictionary<string, string> arg0 = (System.Collections.Generic.Dictionary<string, string>)LuaInterface.ToLua.ToObject(L, 1);
				com.adjust.sdk.AdjustSessionFailure obj = new com.adjust.sdk.AdjustSessionFailure(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			
			// Any other shape, such as two arguments or a single number, ends here as a Lua error
			// that names the constructor.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustSessionFailure.New");
		}
		catch (System.Exception e)
		{
			// Exceptions thrown inside the constructors themselves are converted into Lua errors
			// here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Lua calls this as failure:BuildJsonResponseFromString(text), with the instance in slot 1 and
	/// the string in slot 2. Nothing is pushed back, so the result count is zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BuildJsonResponseFromString(System.IntPtr L)
	{
		try
		{
			// Exactly two stack values are required. CheckObject raises a Lua error if slot 1 is
			// not this type, and CheckString does the same if slot 2 is not a string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)LuaInterface.ToLua.CheckObject<com.adjust.sdk.AdjustSessionFailure>(L, 1);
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
	/// Returns one value, the string from GetJsonResponse, pushed onto the Lua stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetJsonResponse(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)LuaInterface.ToLua.CheckObject<com.adjust.sdk.AdjustSessionFailure>(L, 1);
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
	/// Property getters skip the argument-count check and cast slot 1 directly. A nil receiver
	/// therefore causes a null-reference exception, and a wrong type an invalid-cast exception, and
	/// the catch below handles both.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Adid(System.IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever was fetched to
		// toluaL_exception along with the property-specific message. It is null if ToObject never
		// returned.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
	/// WillRetry is the only property here pushed as a Lua boolean rather than a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_WillRetry(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
			System.Boolean ret = obj.WillRetry;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index WillRetry on a nil value");
		}
	}

	/// <summary>
	/// The JsonResponse dictionary is pushed with PushSealed, unlike the constructed instances,
	/// which go through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_JsonResponse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
	/// Setters take the instance in slot 1 and the new value in slot 2, and return no results.
	/// CheckString raises a Lua error for a non-string value before the property is touched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Adid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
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
	static int set_WillRetry(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
			// luaL_checkboolean requires slot 2 to hold a Lua boolean before the assignment.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.WillRetry = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index WillRetry on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_JsonResponse(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			com.adjust.sdk.AdjustSessionFailure obj = (com.adjust.sdk.AdjustSessionFailure)o;
			// CheckObject checks slot 2 against Dictionary<string, object> before the cast. A
			// value of any other type raises a Lua error instead of being assigned.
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
