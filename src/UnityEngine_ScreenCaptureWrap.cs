/*
 * Exposes Unity's ScreenCapture static methods to Lua as a static library named "ScreenCapture",
 * picking the overload by argument count. Register must run on a LuaState before Lua code can call
 * either function, and each callback returns how many values it pushed.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UnityEngine_ScreenCaptureWrap
{
	public UnityEngine_ScreenCaptureWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("ScreenCapture");
		L.RegFunction("CaptureScreenshot", new LuaCSFunction(UnityEngine_ScreenCaptureWrap.CaptureScreenshot));
		L.RegFunction("CaptureScreenshotAsTexture", new LuaCSFunction(UnityEngine_ScreenCaptureWrap.CaptureScreenshotAsTexture));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CaptureScreenshot(IntPtr L)
	{
		int result;
		try
		{
			// The argument count selects the overload, and any other count raises a Lua error.
			int count = LuaDLL.lua_gettop(L);
			if (count == 1)
			{
				string filename = ToLua.CheckString(L, 1);
				ScreenCapture.CaptureScreenshot(filename);
				return 0;
			}
			if (count == 2)
			{
				string filename = ToLua.CheckString(L, 1);
				// Casting truncates the Lua number, so 2.7 becomes a supersize of 2.
				int superSize = (int)LuaDLL.luaL_checknumber(L, 2);
				ScreenCapture.CaptureScreenshot(filename, superSize);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.ScreenCapture.CaptureScreenshot");
		}
		catch (Exception e)
		{
			// C# exceptions are turned into a Lua error rather than crossing the native boundary.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CaptureScreenshotAsTexture(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				// With no arguments the supersize factor defaults to 1, and the texture is the
				// single return value.
				Texture2D o = ScreenCapture.CaptureScreenshotAsTexture(1);
				ToLua.PushSealed<Texture2D>(L, o);
				return 1;
			}
			if (count == 1)
			{
				int superSize = (int)LuaDLL.luaL_checknumber(L, 1);
				Texture2D o = ScreenCapture.CaptureScreenshotAsTexture(superSize);
				ToLua.PushSealed<Texture2D>(L, o);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.ScreenCapture.CaptureScreenshotAsTexture");
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
