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
	private static int CaptureScreenshot(IntPtr IL)
	{
		int result;
		try
		{
			// Overloads are picked by argument count alone; any other count raises a Lua error.
			int num = LuaDLL.lua_gettop(IL);
			if (num == 1)
			{
				string filename = ToLua.CheckString(IL, 1);
				ScreenCapture.CaptureScreenshot(filename);
				result = 0;
				return result;
			}
			if (num == 2)
			{
				string filename2 = ToLua.CheckString(IL, 1);
				// The cast truncates a fractional Lua number toward zero, so 2.7 becomes a factor
				// of 2.
				int superSize = (int)LuaDLL.luaL_checknumber(IL, 2);
				ScreenCapture.CaptureScreenshot(filename2, superSize);
				result = 0;
				return result;
			}
			int result2 = LuaDLL.luaL_throw(IL, "invalid arguments to method: UnityEngine.ScreenCapture.CaptureScreenshot");
			return result2;
		}
		catch (Exception e)
		{
			// Managed exceptions become Lua errors here instead of crossing into the native
			// caller.
			result = LuaDLL.toluaL_exception(IL, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CaptureScreenshotAsTexture(IntPtr IL)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(IL);
			if (num == 0)
			{
				// With no argument the capture uses a factor of 1.
				Texture2D o = ScreenCapture.CaptureScreenshotAsTexture(1);
				ToLua.PushSealed<Texture2D>(IL, o);
				// The return value is the number of results pushed.
				result = 1;
				return result;
			}
			if (num == 1)
			{
				int superSize = (int)LuaDLL.luaL_checknumber(IL, 1);
				Texture2D o2 = ScreenCapture.CaptureScreenshotAsTexture(superSize);
				ToLua.PushSealed<Texture2D>(IL, o2);
				result = 1;
				return result;
			}
			int result2 = LuaDLL.luaL_throw(IL, "invalid arguments to method: UnityEngine.ScreenCapture.CaptureScreenshotAsTexture");
			return result2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(IL, e);
		}
		return result;
	}
}
