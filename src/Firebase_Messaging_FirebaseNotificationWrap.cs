/*
 * Lets Lua create, dispose and read Firebase.Messaging.FirebaseNotification objects. Notifications
 * delivered to the FirebaseMessage OnMessageReceived handler can be read field by field through
 * these getters. Every field is registered with a getter only. Each getter takes the object from
 * stack slot 1, reads one property and pushes it. Text fields go back as Lua strings, and the two
 * localization argument lists are pushed as C# object references. Failures become Lua errors, and
 * getters name the field that was being read.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Firebase_Messaging_FirebaseNotificationWrap
{
	public static void Register(LuaState L)
	{
		// The class is registered with System.Object as its base type.
		L.BeginClass(typeof(Firebase.Messaging.FirebaseNotification), typeof(System.Object));
		L.RegFunction("Dispose", Dispose);
		// New is exposed as a constructor that takes no arguments.
		L.RegFunction("New", _CreateFirebase_Messaging_FirebaseNotification);
		// Mapping __tostring lets Lua's tostring and print produce text for these objects.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Every field is registered without a setter, so Lua can read notification contents but
		// not assign them.
		L.RegVar("Title", get_Title, null);
		L.RegVar("Body", get_Body, null);
		L.RegVar("Icon", get_Icon, null);
		L.RegVar("Sound", get_Sound, null);
		L.RegVar("Badge", get_Badge, null);
		L.RegVar("Tag", get_Tag, null);
		L.RegVar("Color", get_Color, null);
		L.RegVar("ClickAction", get_ClickAction, null);
		L.RegVar("BodyLocalizationKey", get_BodyLocalizationKey, null);
		L.RegVar("BodyLocalizationArgs", get_BodyLocalizationArgs, null);
		L.RegVar("TitleLocalizationKey", get_TitleLocalizationKey, null);
		L.RegVar("TitleLocalizationArgs", get_TitleLocalizationArgs, null);
		L.EndClass();
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateFirebase_Messaging_FirebaseNotification(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only a call with no arguments builds an object. Any other count falls through to the
            // error branch.
            if (count == 0)
            {
                Firebase.Messaging.FirebaseNotification obj = new Firebase.Messaging.FirebaseNotification();
                // The new object is pushed through PushSealed, the library's push routine for
                // sealed types.
                ToLua.PushSealed(L, obj);
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Firebase.Messaging.FirebaseNotification.New");
            }
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		try
		{
			// Dispose is called with the object itself at slot 1, so exactly one argument is
			// required.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject checks that slot 1 holds a FirebaseNotification before Dispose is called
			// on it.
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)ToLua.CheckObject(L, 1, typeof(Firebase.Messaging.FirebaseNotification));
			obj.Dispose();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Title(IntPtr L)
	{
		// o is declared outside the try so the catch can pass whatever ToObject returned. It stays
		// null if ToObject failed or found nothing.
		object o = null;

		try
		{
			// Slot 1 holds the indexed object. A non-notification fails the cast below, and a nil
			// object fails on the property read.
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Title;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// Passes o and a field-specific message, so a read on a nil object is reported as
			// indexing Title on a nil value.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Title on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Body(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			// Each remaining string getter follows the same path as Title: fetch slot 1, cast,
			// read one property, push it as a string.
			string ret = obj.Body;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Body on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Icon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Icon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Icon on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sound(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Sound;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Sound on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Badge(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Badge;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Badge on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Tag;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Tag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Color(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.Color;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Color on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickAction(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.ClickAction;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index ClickAction on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyLocalizationKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.BodyLocalizationKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BodyLocalizationKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BodyLocalizationArgs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			// Unlike the other fields, the arguments are an IEnumerable<string> and cannot be
			// pushed as a single Lua string.
			IEnumerable<string> ret = obj.BodyLocalizationArgs;
			// PushObject hands Lua a reference to the enumerable itself rather than a Lua table of
			// its strings.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index BodyLocalizationArgs on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleLocalizationKey(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			string ret = obj.TitleLocalizationKey;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TitleLocalizationKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TitleLocalizationArgs(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Firebase.Messaging.FirebaseNotification obj = (Firebase.Messaging.FirebaseNotification)o;
			// Pushed as an object reference, the same way as BodyLocalizationArgs.
			IEnumerable<string> ret = obj.TitleLocalizationArgs;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// The error text names TitleLocalizationArgs, so a nil-object failure points at this
			// field.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index TitleLocalizationArgs on a nil value");
		}
	}
}
