/*
 * Exposes com.adjust.sdk.AdjustEventSuccess to Lua through ToLua. Register declares the class, two
 * methods, a New constructor and six read/write properties, and each static callback below runs
 * when Lua touches one of those names. Every callback reads its arguments from the Lua stack,
 * calls the matching C# member, pushes any result, and returns how many values it pushed. Register
 * must run on a LuaState before Lua code can call New or index instances. Exceptions raised inside
 * a callback are caught and turned into Lua errors through toluaL_exception instead of leaving the
 * callback.
 */
using System;
using LuaInterface;

public class com_adjust_sdk_AdjustEventSuccessWrap {
    public static void Register(LuaState L) {
        // Every RegFunction and RegVar call must sit between BeginClass and EndClass so that it
        // lands on this class's table.
        L.BeginClass(typeof(com.adjust.sdk.AdjustEventSuccess), typeof(System.Object), null);
        L.RegFunction("BuildJsonResponseFromString", BuildJsonResponseFromString);
        L.RegFunction("GetJsonResponse", GetJsonResponse);
        L.RegFunction("New", _Createcom_adjust_sdk_AdjustEventSuccess);
        // Binding __tostring means Lua's tostring on an instance is answered by the shared
        // ToLua.op_ToString formatter.
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Each RegVar pairs a getter with a setter, so reading obj.Adid in Lua runs get_Adid and
        // assigning it runs set_Adid.
        L.RegVar("Adid", get_Adid, set_Adid);
        L.RegVar("Message", get_Message, set_Message);
        L.RegVar("Timestamp", get_Timestamp, set_Timestamp);
        L.RegVar("EventToken", get_EventToken, set_EventToken);
        L.RegVar("CallbackId", get_CallbackId, set_CallbackId);
        L.RegVar("JsonResponse", get_JsonResponse, set_JsonResponse);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createcom_adjust_sdk_AdjustEventSuccess(IntPtr L) {
        try {
            // New is called without an instance in slot 1, so New() gives a count of 0 and New(s)
            // gives 1.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0) {
                com.adjust.sdk.AdjustEventSuccess obj = new com.adjust.sdk.AdjustEventSuccess();
                // PushObject wraps the new instance for Lua, and returning 1 tells Lua that one
                // value was pushed.
                ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && TypeChecker.CheckTypes<System.String>(L, 1)) {
                System.String jsonString = ToLua.ToString(L, 1);
                com.adjust.sdk.AdjustEventSuccess obj = new com.adjust.sdk.AdjustEventSuccess(jsonString);
                ToLua.PushObject(L, obj);
                return 1;
            }
            else if (count == 1 && TypeChecker.CheckTypes<System.Collections.Generic.Dictionary<System.String, System.String>>(L, 1)) {
                // CheckTypes has already confirmed that slot 1 holds this dictionary type, so the
                // cast is expected to succeed.
                System.Collections.Generic.Dictionary<System.String, System.String> jsonDict = (System.Collections.Generic.Dictionary<System.String, System.String>)ToLua.ToObject(L, 1);
                com.adjust.sdk.AdjustEventSuccess obj = new com.adjust.sdk.AdjustEventSuccess(jsonDict);
                ToLua.PushObject(L, obj);
                return 1;
            }
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: com.adjust.sdk.AdjustEventSuccess.New");
        }
        catch(Exception e) {
            // A C# exception from any constructor overload is reported to Lua as an error.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BuildJsonResponseFromString(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)ToLua.CheckObject<com.adjust.sdk.AdjustEventSuccess>(L, 1);
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.BuildJsonResponseFromString(arg0);
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetJsonResponse(IntPtr L) {
        try {
            // Only the instance is expected; the string from GetJsonResponse becomes the single
            // return value.
            ToLua.CheckArgsCount(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)ToLua.CheckObject<com.adjust.sdk.AdjustEventSuccess>(L, 1);
            System.String o = obj.GetJsonResponse();
            LuaDLL.lua_pushstring(L, o);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Adid(IntPtr L) {
        // o is declared outside the try so the catch can pass whatever was read from slot 1,
        // possibly null, to toluaL_exception along with the nil-index message.
        object o = null;

        try {
            // ToObject does no type check. A value of the wrong type fails at the cast. A nil
            // instance casts to null, so the property read throws instead, and both cases land in
            // the catch.
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String ret = obj.Adid;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Message(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String ret = obj.Message;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Timestamp(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String ret = obj.Timestamp;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EventToken(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String ret = obj.EventToken;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventToken on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CallbackId(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String ret = obj.CallbackId;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index CallbackId on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_JsonResponse(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.Collections.Generic.Dictionary<System.String, System.Object> ret = obj.JsonResponse;
            // The dictionary is a C# object rather than a string, so it goes through PushSealed
            // instead of lua_pushstring.
            ToLua.PushSealed(L, ret);
            return 1;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Adid(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            // Slot 2 holds the new value. It is read with CheckString before the assignment, so a
            // value that fails the check leaves the property unchanged.
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.Adid = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Adid on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Message(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.Message = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Message on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Timestamp(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.Timestamp = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index Timestamp on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EventToken(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.EventToken = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index EventToken on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CallbackId(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            System.String arg0 = ToLua.CheckString(L, 2);
            obj.CallbackId = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index CallbackId on a nil value");
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_JsonResponse(IntPtr L) {
        object o = null;

        try {
            o = ToLua.ToObject(L, 1);
            com.adjust.sdk.AdjustEventSuccess obj = (com.adjust.sdk.AdjustEventSuccess)o;
            // The non-generic CheckObject is given the expected dictionary type, and its result is
            // cast to that type before it replaces JsonResponse.
            System.Collections.Generic.Dictionary<System.String, System.Object> arg0 = (System.Collections.Generic.Dictionary<System.String, System.Object>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<System.String, System.Object>));
            obj.JsonResponse = arg0;
            return 0;
        }
        catch(Exception e) {
            return LuaDLL.toluaL_exception(L, e, o, "attempt to index JsonResponse on a nil value");
        }
    }
}
