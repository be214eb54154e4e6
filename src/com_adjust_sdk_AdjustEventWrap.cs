/*
 * Exposes com.adjust.sdk.AdjustEvent to Lua through ToLua. Register declares a New constructor and
 * five setter-style methods. Each callback checks its stack arguments, forwards them to the C#
 * instance, and reports any exception as a Lua error. Register has to run on a LuaState before Lua
 * can build or configure events.
 */
using System;
using LuaInterface;

public class com_adjust_sdk_AdjustEventWrap {
	public static void Register(LuaState L) {
		L.BeginClass(typeof(com.adjust.sdk.AdjustEvent), typeof(System.Object), null);
		L.RegFunction("setRevenue", setRevenue);
		L.RegFunction("addCallbackParameter", addCallbackParameter);
		L.RegFunction("addPartnerParameter", addPartnerParameter);
		L.RegFunction("setTransactionId", setTransactionId);
		L.RegFunction("setCallbackId", setCallbackId);
		L.RegFunction("New", _Createcom_adjust_sdk_AdjustEvent);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcom_adjust_sdk_AdjustEvent(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			if (count == 1) {
				System.String eventToken = ToLua.CheckString(L, 1);
				com.adjust.sdk.AdjustEvent obj = new com.adjust.sdk.AdjustEvent(eventToken);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustEvent.New");
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setRevenue(IntPtr L) {
		try {
			// Three slots mean colon syntax, as in ev:setRevenue(amount, currency): slot 1 is the
			// event, slot 2 the amount, and slot 3 the string.
			ToLua.CheckArgsCount(L, 3);
			com.adjust.sdk.AdjustEvent obj = (com.adjust.sdk.AdjustEvent)ToLua.CheckObject<com.adjust.sdk.AdjustEvent>(L, 1);
			// luaL_checknumber accepts a number or a string convertible to one and raises a Lua
			// error for anything else.
			System.Double arg0 = LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.setRevenue(arg0, arg1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addCallbackParameter(IntPtr L) {
		try {
			// Both key and value must pass CheckString before the pair is handed to the instance.
			ToLua.CheckArgsCount(L, 3);
			com.adjust.sdk.AdjustEvent obj = (com.adjust.sdk.AdjustEvent)ToLua.CheckObject<com.adjust.sdk.AdjustEvent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.addCallbackParameter(arg0, arg1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int addPartnerParameter(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 3);
			com.adjust.sdk.AdjustEvent obj = (com.adjust.sdk.AdjustEvent)ToLua.CheckObject<com.adjust.sdk.AdjustEvent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.addPartnerParameter(arg0, arg1);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setTransactionId(IntPtr L) {
		try {
			// Two slots are expected, the event and the string, so a call without an id fails
			// CheckArgsCount before the instance is touched.
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustEvent obj = (com.adjust.sdk.AdjustEvent)ToLua.CheckObject<com.adjust.sdk.AdjustEvent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.setTransactionId(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setCallbackId(IntPtr L) {
		try {
			ToLua.CheckArgsCount(L, 2);
			com.adjust.sdk.AdjustEvent obj = (com.adjust.sdk.AdjustEvent)ToLua.CheckObject<com.adjust.sdk.AdjustEvent>(L, 1);
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.setCallbackId(arg0);
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
