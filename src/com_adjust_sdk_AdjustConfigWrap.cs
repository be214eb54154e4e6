using System;
using LuaInterface;

public class com_adjust_sdk_AdjustConfigWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(com.adjust.sdk.AdjustConfig), typeof(System.Object));
		L.RegFunction("setLogLevel", new LuaCSFunction(setLogLevel));
		L.RegFunction("setDefaultTracker", new LuaCSFunction(setDefaultTracker));
		L.RegFunction("setLaunchDeferredDeeplink", new LuaCSFunction(setLaunchDeferredDeeplink));
		L.RegFunction("setSendInBackground", new LuaCSFunction(setSendInBackground));
		L.RegFunction("setEventBufferingEnabled", new LuaCSFunction(setEventBufferingEnabled));
		L.RegFunction("setDelayStart", new LuaCSFunction(setDelayStart));
		L.RegFunction("setUserAgent", new LuaCSFunction(setUserAgent));
		L.RegFunction("setIsDeviceKnown", new LuaCSFunction(setIsDeviceKnown));
		L.RegFunction("setDeferredDeeplinkDelegate", new LuaCSFunction(setDeferredDeeplinkDelegate));
		L.RegFunction("getDeferredDeeplinkDelegate", new LuaCSFunction(getDeferredDeeplinkDelegate));
		L.RegFunction("setAttributionChangedDelegate", new LuaCSFunction(setAttributionChangedDelegate));
		L.RegFunction("getAttributionChangedDelegate", new LuaCSFunction(getAttributionChangedDelegate));
		L.RegFunction("setEventSuccessDelegate", new LuaCSFunction(setEventSuccessDelegate));
		L.RegFunction("getEventSuccessDelegate", new LuaCSFunction(getEventSuccessDelegate));
		L.RegFunction("setEventFailureDelegate", new LuaCSFunction(setEventFailureDelegate));
		L.RegFunction("getEventFailureDelegate", new LuaCSFunction(getEventFailureDelegate));
		L.RegFunction("setSessionSuccessDelegate", new LuaCSFunction(setSessionSuccessDelegate));
		L.RegFunction("getSessionSuccessDelegate", new LuaCSFunction(getSessionSuccessDelegate));
		L.RegFunction("setSessionFailureDelegate", new LuaCSFunction(setSessionFailureDelegate));
		L.RegFunction("getSessionFailureDelegate", new LuaCSFunction(getSessionFailureDelegate));
		L.RegFunction("setAppSecret", new LuaCSFunction(setAppSecret));
		L.RegFunction("setProcessName", new LuaCSFunction(setProcessName));
		L.RegFunction("setLogDelegate", new LuaCSFunction(setLogDelegate));
		L.RegFunction("New", new LuaCSFunction(_Createcom_adjust_sdk_AdjustConfig));
        L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustConfig(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				string arg0 = ToLua.CheckString(L, 1);
				com.adjust.sdk.AdjustEnvironment arg1 = (com.adjust.sdk.AdjustEnvironment)ToLua.CheckObject(L, 2, typeof(com.adjust.sdk.AdjustEnvironment));
				com.adjust.sdk.AdjustConfig obj = new com.adjust.sdk.AdjustConfig(arg0,arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 3)
			{
				string arg0 = ToLua.CheckString(L, 1);
				com.adjust.sdk.AdjustEnvironment arg1 = (com.adjust.sdk.AdjustEnvironment)ToLua.CheckObject(L, 2, typeof(com.adjust.sdk.AdjustEnvironment));
				bool arg2 = LuaDLL.luaL_checkboolean(L, 3);
				com.adjust.sdk.AdjustConfig obj = new com.adjust.sdk.AdjustConfig(arg0,arg1,arg2);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustConfig.New");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLogLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			com.adjust.sdk.AdjustLogLevel arg0 = (com.adjust.sdk.AdjustLogLevel)ToLua.CheckObject(L, 2, typeof(com.adjust.sdk.AdjustLogLevel));
			obj.setLogLevel(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setDefaultTracker(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.setDefaultTracker(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLaunchDeferredDeeplink(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.setLaunchDeferredDeeplink(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setSendInBackground(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.setSendInBackground(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setEventBufferingEnabled(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.setEventBufferingEnabled(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setDelayStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			double arg0 = LuaDLL.luaL_checknumber(L, 2);
			obj.setDelayStart(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setUserAgent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.setUserAgent(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setIsDeviceKnown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.setIsDeviceKnown(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setDeferredDeeplinkDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<string> arg0 = (Action<string>)ToLua.CheckDelegate<Action<string>>(L, 2);
				obj.setDeferredDeeplinkDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<string> arg0 = (Action<string>)ToLua.CheckDelegate<Action<string>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setDeferredDeeplinkDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setDeferredDeeplinkDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getDeferredDeeplinkDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<string> o = obj.getDeferredDeeplinkDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setAttributionChangedDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustAttribution> arg0 = (Action<com.adjust.sdk.AdjustAttribution>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustAttribution>>(L, 2);
				obj.setAttributionChangedDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustAttribution> arg0 = (Action<com.adjust.sdk.AdjustAttribution>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustAttribution>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setAttributionChangedDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setAttributionChangedDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getAttributionChangedDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<com.adjust.sdk.AdjustAttribution> o = obj.getAttributionChangedDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setEventSuccessDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustEventSuccess> arg0 = (Action<com.adjust.sdk.AdjustEventSuccess>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustEventSuccess>>(L, 2);
				obj.setEventSuccessDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustEventSuccess> arg0 = (Action<com.adjust.sdk.AdjustEventSuccess>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustEventSuccess>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setEventSuccessDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setEventSuccessDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getEventSuccessDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<com.adjust.sdk.AdjustEventSuccess> o = obj.getEventSuccessDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setEventFailureDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustEventFailure> arg0 = (Action<com.adjust.sdk.AdjustEventFailure>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustEventFailure>>(L, 2);
				obj.setEventFailureDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustEventFailure> arg0 = (Action<com.adjust.sdk.AdjustEventFailure>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustEventFailure>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setEventFailureDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setEventFailureDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getEventFailureDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<com.adjust.sdk.AdjustEventFailure> o = obj.getEventFailureDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setSessionSuccessDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustSessionSuccess> arg0 = (Action<com.adjust.sdk.AdjustSessionSuccess>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustSessionSuccess>>(L, 2);
				obj.setSessionSuccessDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustSessionSuccess> arg0 = (Action<com.adjust.sdk.AdjustSessionSuccess>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustSessionSuccess>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setSessionSuccessDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setSessionSuccessDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSessionSuccessDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<com.adjust.sdk.AdjustSessionSuccess> o = obj.getSessionSuccessDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setSessionFailureDelegate(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustSessionFailure> arg0 = (Action<com.adjust.sdk.AdjustSessionFailure>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustSessionFailure>>(L, 2);
				obj.setSessionFailureDelegate(arg0);
				return 0;
			}
			else if (count == 3)
			{
				com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
				Action<com.adjust.sdk.AdjustSessionFailure> arg0 = (Action<com.adjust.sdk.AdjustSessionFailure>)ToLua.CheckDelegate<Action<com.adjust.sdk.AdjustSessionFailure>>(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.setSessionFailureDelegate(arg0,arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: com.adjust.sdk.AdjustConfig.setSessionFailureDelegate");
			}
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getSessionFailureDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<com.adjust.sdk.AdjustSessionFailure> o = obj.getSessionFailureDelegate();
			ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setAppSecret(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			long arg1 = LuaDLL.tolua_checkint64(L, 3);
			long arg2 = LuaDLL.tolua_checkint64(L, 4);
			long arg3 = LuaDLL.tolua_checkint64(L, 5);
			long arg4 = LuaDLL.tolua_checkint64(L, 6);
			obj.setAppSecret(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setProcessName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.setProcessName(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLogDelegate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustConfig obj = (com.adjust.sdk.AdjustConfig)ToLua.CheckObject<com.adjust.sdk.AdjustConfig>(L, 1);
			Action<string> arg0 = (Action<string>)ToLua.CheckDelegate<Action<string>>(L, 2);
			obj.setLogDelegate(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
