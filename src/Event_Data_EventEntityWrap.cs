/*
 * Exposes Event_Data.EventEntity to Lua through tolua: Register builds a class table with a New
 * constructor, a tostring metamethod and read-write kind and data fields, each bound to a static
 * callback below. Every callback reads its arguments from the Lua stack passed as L and returns
 * how many values it pushed back.
 */
using System;
using LuaInterface;

public class Event_Data_EventEntityWrap
{
	public static void Register(LuaState L)
	{
		// Registrations between BeginClass and EndClass go into this class table, and the second
		// argument makes object its base.
		L.BeginClass(typeof(Event_Data.EventEntity), typeof(object));
		L.RegFunction("New", _CreateEvent_Data_EventEntity);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("kind", get_kind, set_kind);
		L.RegVar("data", get_data, set_data);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEvent_Data_EventEntity(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Exactly two arguments are accepted. luaL_checknumber raises a Lua error for a
			// non-number kind, and the cast truncates, so New(3.7, t) stores kind 3.
			if (count == 2)
			{
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
				object arg1 = ToLua.ToVarObject(L, 2);
				Event_Data.EventEntity obj = new Event_Data.EventEntity(arg0, arg1);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Event_Data.EventEntity.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_kind(IntPtr L)
	{
		// o is declared outside the try so the handler can pass whatever receiver was fetched,
		// along with the nil-index message. It is still null if the failure came before the fetch.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Event_Data.EventEntity obj = (Event_Data.EventEntity)o;
			int ret = obj.kind;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index kind on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Event_Data.EventEntity obj = (Event_Data.EventEntity)o;
			object ret = obj.data;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index data on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_kind(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Event_Data.EventEntity obj = (Event_Data.EventEntity)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.kind = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index kind on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_data(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			Event_Data.EventEntity obj = (Event_Data.EventEntity)o;
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.data = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index data on a nil value");
		}
	}
}
