/// <summary>
/// Exposes the static members of com.adjust.sdk.AdjustUtils to Lua scripts through the tolua
/// runtime. Register builds the Lua class table, binding each Lua name to one of the static
/// callbacks below; Lua calls then enter those callbacks directly with a raw state pointer. Each
/// callback reads and checks its arguments from the Lua stack, calls the matching AdjustUtils
/// member, pushes any result and returns how many values it pushed. The Key getters and setters
/// read and write static string fields of AdjustUtils, so an assignment from Lua changes the value
/// that every other reader of those fields sees.
/// </summary>
public class com_adjust_sdk_AdjustUtilsWrap
{
	/// <summary>
	/// Create com_adjust_sdk_AdjustUtilsWrap class metatable
	/// </summary>
	/// <param name="L">Lua State</param>
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table that the following RegFunction and RegVar calls fill,
		// with System.Object named as the base type; every registration must sit between it and
		// EndClass, or it will not be attached to this class.
		L.BeginClass(typeof(com.adjust.sdk.AdjustUtils), typeof(System.Object), null);
		// Each RegFunction pairs a Lua-visible name with a static callback, so renaming a string
		// here changes the Lua API without touching the C# method it reaches.
		L.RegFunction("ConvertLogLevel", ConvertLogLevel);
		L.RegFunction("ConvertBool", ConvertBool);
		L.RegFunction("ConvertDouble", ConvertDouble);
		L.RegFunction("ConvertLong", ConvertLong);
		L.RegFunction("ConvertListToJson", ConvertListToJson);
		L.RegFunction("GetJsonResponseCompact", GetJsonResponseCompact);
		L.RegFunction("GetJsonString", GetJsonString);
		L.RegFunction("WriteJsonResponseDictionary", WriteJsonResponseDictionary);
		L.RegFunction("TryGetValue", TryGetValue);
		// Lua constructs instances through the name New, which is routed to the zero-argument
		// constructor wrapper below.
		L.RegFunction("New", _Createcom_adjust_sdk_AdjustUtils);
		// Routing __tostring to op_ToString lets Lua's tostring on an AdjustUtils instance produce
		// the C# ToString text.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// RegVar binds a getter and a setter under one name, so reading the field from Lua calls
		// get_KeyAdid and assigning it calls set_KeyAdid; the same pattern repeats for every Key
		// entry below.
		L.RegVar("KeyAdid", get_KeyAdid, set_KeyAdid);
		L.RegVar("KeyMessage", get_KeyMessage, set_KeyMessage);
		L.RegVar("KeyNetwork", get_KeyNetwork, set_KeyNetwork);
		L.RegVar("KeyAdgroup", get_KeyAdgroup, set_KeyAdgroup);
		L.RegVar("KeyCampaign", get_KeyCampaign, set_KeyCampaign);
		L.RegVar("KeyCreative", get_KeyCreative, set_KeyCreative);
		L.RegVar("KeyWillRetry", get_KeyWillRetry, set_KeyWillRetry);
		L.RegVar("KeyTimestamp", get_KeyTimestamp, set_KeyTimestamp);
		L.RegVar("KeyCallbackId", get_KeyCallbackId, set_KeyCallbackId);
		L.RegVar("KeyEventToken", get_KeyEventToken, set_KeyEventToken);
		L.RegVar("KeyClickLabel", get_KeyClickLabel, set_KeyClickLabel);
		L.RegVar("KeyTrackerName", get_KeyTrackerName, set_KeyTrackerName);
		L.RegVar("KeyTrackerToken", get_KeyTrackerToken, set_KeyTrackerToken);
		L.RegVar("KeyJsonResponse", get_KeyJsonResponse, set_KeyJsonResponse);
		L.RegVar("KeyTestOptionsBaseUrl", get_KeyTestOptionsBaseUrl, set_KeyTestOptionsBaseUrl);
		L.RegVar("KeyTestOptionsGdprUrl", get_KeyTestOptionsGdprUrl, set_KeyTestOptionsGdprUrl);
		L.RegVar("KeyTestOptionsBasePath", get_KeyTestOptionsBasePath, set_KeyTestOptionsBasePath);
		L.RegVar("KeyTestOptionsGdprPath", get_KeyTestOptionsGdprPath, set_KeyTestOptionsGdprPath);
		L.RegVar("KeyTestOptionsDeleteState", get_KeyTestOptionsDeleteState, set_KeyTestOptionsDeleteState);
		L.RegVar("KeyTestOptionsUseTestConnectionOptions", get_KeyTestOptionsUseTestConnectionOptions, set_KeyTestOptionsUseTestConnectionOptions);
		L.RegVar("KeyTestOptionsTimerIntervalInMilliseconds", get_KeyTestOptionsTimerIntervalInMilliseconds, set_KeyTestOptionsTimerIntervalInMilliseconds);
		L.RegVar("KeyTestOptionsTimerStartInMilliseconds", get_KeyTestOptionsTimerStartInMilliseconds, set_KeyTestOptionsTimerStartInMilliseconds);
		L.RegVar("KeyTestOptionsSessionIntervalInMilliseconds", get_KeyTestOptionsSessionIntervalInMilliseconds, set_KeyTestOptionsSessionIntervalInMilliseconds);
		L.RegVar("KeyTestOptionsSubsessionIntervalInMilliseconds", get_KeyTestOptionsSubsessionIntervalInMilliseconds, set_KeyTestOptionsSubsessionIntervalInMilliseconds);
		L.RegVar("KeyTestOptionsTeardown", get_KeyTestOptionsTeardown, set_KeyTestOptionsTeardown);
		L.RegVar("KeyTestOptionsNoBackoffWait", get_KeyTestOptionsNoBackoffWait, set_KeyTestOptionsNoBackoffWait);
		L.RegVar("KeyTestOptionsiAdFrameworkEnabled", get_KeyTestOptionsiAdFrameworkEnabled, set_KeyTestOptionsiAdFrameworkEnabled);
		// Closing the class here finishes the table, so any registration added after this line
		// would fall outside AdjustUtils.
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the method as callable from native code, which Lua
	/// needs because it invokes these callbacks through function pointers rather than managed
	/// calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustUtils(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of values on the stack, which at entry equals the
			// number of arguments Lua passed to New.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments is accepted; New(x) with any argument, even nil, makes
			// count 1 and takes the error branch.
			if (count == 0)
			{
				com.adjust.sdk.AdjustUtils obj = new com.adjust.sdk.AdjustUtils();
				// Pushing the new object leaves it as the single return value, which matches the
				// return of 1.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message, and its result is returned
				// so that the callback still exits with an int.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustUtils.New");
			}
		}
		catch (System.Exception e)
		{
			// Catching here turns any C# exception into a Lua error through toluaL_exception, so
			// it does not propagate into the native code that called this function.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertLogLevel(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount rejects a call unless exactly one argument is on the stack, so extra
			// or missing arguments fail before any conversion runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The argument is read as a nullable enum, so ConvertLogLevel receives a value that
			// may be null and is responsible for handling that case.
			System.Nullable<com.adjust.sdk.AdjustLogLevel> arg0 = LuaInterface.ToLua.CheckNullable<com.adjust.sdk.AdjustLogLevel>(L, 1);
			int o = com.adjust.sdk.AdjustUtils.ConvertLogLevel(arg0);
			// The int result is pushed as a Lua integer, and the return of 1 tells Lua that one
			// value is waiting on the stack.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertBool(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// As with the log level, the bool is read as nullable and passed on unchanged, leaving
			// the null case to ConvertBool.
			System.Nullable<bool> arg0 = LuaInterface.ToLua.CheckNullable<bool>(L, 1);
			// Although the input is a bool, the converter returns an int, so Lua receives a number
			// here and not a boolean.
			int o = com.adjust.sdk.AdjustUtils.ConvertBool(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The double is read as nullable and handed straight to ConvertDouble, which decides
			// what a null input becomes.
			System.Nullable<double> arg0 = LuaInterface.ToLua.CheckNullable<double>(L, 1);
			double o = com.adjust.sdk.AdjustUtils.ConvertDouble(arg0);
			// lua_pushnumber stores a Lua number, which is a double, so the converted value
			// reaches Lua without any change in representation.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertLong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// A nullable long is read here, so the 64-bit range of the argument is kept on the way
			// in.
			System.Nullable<long> arg0 = LuaInterface.ToLua.CheckNullable<long>(L, 1);
			long o = com.adjust.sdk.AdjustUtils.ConvertLong(arg0);
			// tolua_pushint64 keeps the full 64-bit value; pushing it as a plain Lua number (a
			// double) would round large values, for example 9007199254740993 would arrive as
			// 9007199254740992.
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConvertListToJson(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject checks that argument 1 is a List<string> userdata before the cast, so a
			// Lua table or a list of another element type fails at this step and not inside
			// ConvertListToJson.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<string>));
			string o = com.adjust.sdk.AdjustUtils.ConvertListToJson(arg0);
			// The JSON text is returned to Lua as one ordinary Lua string.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetJsonResponseCompact(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The argument must already be a C# Dictionary<string, object> wrapped as userdata; a
			// plain Lua table does not pass this check.
			System.Collections.Generic.Dictionary<string, object> arg0 = (System.Collections.Generic.Dictionary<string, object>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, object>));
			// The compact JSON is built on the C# side and only the finished string crosses back
			// into Lua.
			string o = com.adjust.sdk.AdjustUtils.GetJsonResponseCompact(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetJsonString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The first argument uses the generic CheckObject overload, which checks the userdata
			// against JSONNode before the cast.
			com.adjust.sdk.JSONNode arg0 = (com.adjust.sdk.JSONNode)LuaInterface.ToLua.CheckObject<com.adjust.sdk.JSONNode>(L, 1);
			// The second argument is read as a string, and the number of arguments was fixed at
			// two above, so the node always comes first and the string second.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The node and the string go to GetJsonString in the same order they were read, and
			// its string result is pushed unchanged.
			string o = com.adjust.sdk.AdjustUtils.GetJsonString(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteJsonResponseDictionary(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Argument 1 must be a JSONClass and argument 2 a Dictionary<string, object>; swapping
			// them in Lua makes the first type check fail.
			com.adjust.sdk.JSONClass arg0 = (com.adjust.sdk.JSONClass)LuaInterface.ToLua.CheckObject<com.adjust.sdk.JSONClass>(L, 1);
			System.Collections.Generic.Dictionary<string, object> arg1 = (System.Collections.Generic.Dictionary<string, object>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, object>));
			// The call's outcome is whatever WriteJsonResponseDictionary does to the objects
			// passed in, since nothing is read back from it.
			com.adjust.sdk.AdjustUtils.WriteJsonResponseDictionary(arg0, arg1);
			// Returning 0 tells Lua that this call produces no values, matching the void method it
			// wraps.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TryGetValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The dictionary must be a C# Dictionary<string, string> userdata, and the key that
			// follows is read as a Lua string.
			System.Collections.Generic.Dictionary<string, string> arg0 = (System.Collections.Generic.Dictionary<string, string>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, string>));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Whatever string TryGetValue returns for the key is pushed as the single result, so a
			// Lua caller checks that value and not a boolean.
			string o = com.adjust.sdk.AdjustUtils.TryGetValue(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyAdid(System.IntPtr L)
	{
		try
		{
			// Every getter pushes the current value of the static field, so Lua sees any earlier
			// assignment made from Lua or from C#.
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyAdid);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyMessage(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyMessage);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyNetwork(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyNetwork);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyAdgroup(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyAdgroup);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyCampaign(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyCampaign);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyCreative(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyCreative);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyWillRetry(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyWillRetry);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTimestamp(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTimestamp);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyCallbackId(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyCallbackId);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyEventToken(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyEventToken);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyClickLabel(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyClickLabel);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTrackerName(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTrackerName);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTrackerToken(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTrackerToken);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyJsonResponse(System.IntPtr L)
	{
		try
		{
			// The getters take no arguments and never read the stack, so only the pushed string
			// and the return of 1 matter here.
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyJsonResponse);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsBaseUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsBaseUrl);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsGdprUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsGdprUrl);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsBasePath(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsBasePath);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsGdprPath(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsGdprPath);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsDeleteState(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsDeleteState);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsUseTestConnectionOptions(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsUseTestConnectionOptions);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsTimerIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			// These test option getters work in the same way as the others: one string is pushed
			// and one result is reported.
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsTimerIntervalInMilliseconds);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsTimerStartInMilliseconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsTimerStartInMilliseconds);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsSessionIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsSessionIntervalInMilliseconds);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsSubsessionIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsSubsessionIntervalInMilliseconds);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsTeardown(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsTeardown);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsNoBackoffWait(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsNoBackoffWait);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_KeyTestOptionsiAdFrameworkEnabled(System.IntPtr L)
	{
		try
		{
			// This is the last getter; it pushes the field's current value exactly as the earlier
			// ones do.
			LuaInterface.LuaDLL.lua_pushstring(L, com.adjust.sdk.AdjustUtils.KeyTestOptionsiAdFrameworkEnabled);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyAdid(System.IntPtr L)
	{
		try
		{
			// For a field assignment the new value is read from stack slot 2; slot 1 is never
			// read, and CheckString raises a Lua error when slot 2 does not hold a string.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			// The assignment writes a static field, so it takes effect for the whole process and
			// not just for the script that made it.
			com.adjust.sdk.AdjustUtils.KeyAdid = v;
			// A setter leaves nothing for Lua to receive, so it reports zero results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyMessage(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyMessage = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyNetwork(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyNetwork = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyAdgroup(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyAdgroup = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyCampaign(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyCampaign = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyCreative(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyCreative = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyWillRetry(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyWillRetry = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTimestamp(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTimestamp = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyCallbackId(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyCallbackId = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyEventToken(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyEventToken = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyClickLabel(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyClickLabel = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTrackerName(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTrackerName = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTrackerToken(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTrackerToken = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyJsonResponse(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			// Changing this key from Lua changes the string that C# code reading
			// AdjustUtils.KeyJsonResponse will use from then on.
			com.adjust.sdk.AdjustUtils.KeyJsonResponse = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsBaseUrl(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsBaseUrl = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsGdprUrl(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsGdprUrl = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsBasePath(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsBasePath = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsGdprPath(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsGdprPath = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsDeleteState(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsDeleteState = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsUseTestConnectionOptions(System.IntPtr L)
	{
		try
		{
			// The test option setters follow the same rule: the value in slot 2 must be a string,
			// even when the option name suggests a boolean.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsUseTestConnectionOptions = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsTimerIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			// The timer and interval options are stored as strings as well, so a Lua number in
			// slot 2 is read with CheckString rather than as a numeric value.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsTimerIntervalInMilliseconds = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsTimerStartInMilliseconds(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsTimerStartInMilliseconds = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsSessionIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsSessionIntervalInMilliseconds = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsSubsessionIntervalInMilliseconds(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsSubsessionIntervalInMilliseconds = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsTeardown(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsTeardown = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsNoBackoffWait(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			com.adjust.sdk.AdjustUtils.KeyTestOptionsNoBackoffWait = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_KeyTestOptionsiAdFrameworkEnabled(System.IntPtr L)
	{
		try
		{
			// As in every setter, the value comes from slot 2 and must pass the string check
			// before the field is touched.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			// The field is assigned only after the check succeeds, so a failed check leaves the
			// previous value in place.
			com.adjust.sdk.AdjustUtils.KeyTestOptionsiAdFrameworkEnabled = v;
			return 0;
		}
		catch (System.Exception e)
		{
			// Any exception raised while reading or assigning is turned into a Lua error here
			// rather than leaving this method.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
