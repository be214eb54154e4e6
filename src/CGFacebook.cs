/*
 * Exposes Facebook SDK calls to Lua scripts as static members: SDK setup, login, app requests,
 * link sharing and Graph API GET requests. Each asynchronous call reports back through a
 * LuaFunction that receives an empty string on success or a message such as "Error !! ..." or
 * "Cancelled !!" otherwise, except API, which passes the raw response text on success. Login
 * initializes the SDK itself when needed and only then logs in, so a caller may use it without
 * calling Init first.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using DG.Tweening;
using System.Linq;
using Facebook.Unity;

public class CGFacebook
{
	public static bool isInitialized{get{ return FB.IsInitialized;}}
	public static bool isLoggedIn{get{return FB.IsLoggedIn;}}
	public static string accessToken{get{return AccessToken.CurrentAccessToken.TokenString;}}
	public static string userId{get{return AccessToken.CurrentAccessToken.UserId;}}
	public static void Init()
	{
		if(string.IsNullOrEmpty("YOUR_FACEBOOK_APP_ID"))
			return;
		
		if (!FB.IsInitialized)
		{
			// The lambda runs once the SDK has finished initializing; it logs an app activation
			// and makes shares use the native dialog.
			FB.Init(() => 
			{
				FB.ActivateApp();
				FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
			});
		}
	}
	public static void Login(LuaFunction callback, string permissions)
	{
		if(!FB.IsInitialized)
		{
			// Same setup as Init, but login is chained inside the init callback, so it cannot
			// start before initialization completes.
			FB.Init(() => 
			{
				FB.ActivateApp();
				FB.Mobile.ShareDialogMode = ShareDialogMode.NATIVE;
				DoLogin(callback, permissions);
			});
		}
		else
		{
			DoLogin(callback, permissions);
		}
	}
	static void DoLogin(LuaFunction callback, string permissions)
	{
		// Logging out first makes every login request permissions afresh instead of keeping the
		// current session.
		FB.LogOut();
		// Permissions arrive as one comma-separated string, e.g. "public_profile,user_friends"
		// becomes two entries; spaces are not trimmed, so "a, b" yields " b".
		FB.LogInWithReadPermissions(permissions.Split(','), delegate (ILoginResult result) 
		{
			if(callback != null)
			{
				// Checks run in a fixed order: a missing result, then an error, then cancellation,
				// then a non-empty raw response (success, reported as an empty string), else an
				// empty response.
				if(result == null)
					callback.Call("Null Response !!");
				else if (!string.IsNullOrEmpty(result.Error))
					callback.Call("Error !! " + result.Error);
				else if (result.Cancelled)
					callback.Call("Cancelled !!");
				else if (!string.IsNullOrEmpty(result.RawResult))
					callback.Call(string.Empty);
				else
					callback.Call("Empty Response !!");
			}
		});
	}
	public static void AppRequest(string message, string to, string excludeIds, string maxRecipients, 
									string data, string title, LuaFunction callback)
	{
		// Empty recipient and exclusion lists are passed as null rather than as one empty id, the
		// "app_non_users" filter limits the selector to people not using the app, and an empty
		// maxRecipients becomes 0 while a non-numeric one makes int.Parse throw.
		FB.AppRequest(message, 
					  string.IsNullOrEmpty(to) == true ? null : to.Split(',').ToArray(), 
					  new List<object>{("app_non_users")}, 
					  string.IsNullOrEmpty(excludeIds) == true ? null : excludeIds.Split(',').ToArray(),  
					  string.IsNullOrEmpty(maxRecipients) ? 0 : int.Parse(maxRecipients),
					  data, 
					  title, 
					  delegate (IAppRequestResult result) 
					  {
							if(callback != null)
							{
								if(result == null)
									callback.Call("Null Response !!");
								else if (!string.IsNullOrEmpty(result.Error))
									callback.Call("Error !! " + result.Error);
								else if (result.Cancelled)
									callback.Call("Cancelled !!");
								else if (!string.IsNullOrEmpty(result.RawResult))
									callback.Call(string.Empty);
								else
									callback.Call("Empty Response !!");
							}
					  });
	}
	public static void Share(string link, string title, string description, string Image, LuaFunction callback)
	{
		// Both link and Image go through the Uri constructor, which throws on null or relative
		// strings, so callers must pass absolute URLs.
		FB.ShareLink(new System.Uri(link), 
					 title,
					 description,
					 new System.Uri(Image), 
					 delegate (IShareResult result) 
					 {
						if(callback != null)
						{
							if(result == null)
								callback.Call("Null Response !!");
							else if (!string.IsNullOrEmpty(result.Error))
								callback.Call("Error !! " + result.Error);
							else if (result.Cancelled)
								callback.Call("Cancelled !!");
							else if (!string.IsNullOrEmpty(result.RawResult))
								callback.Call(string.Empty);
							else
								callback.Call("Empty Response !!");
						}
					  });
	}
	public static void APIFriends(LuaFunction creatluatable, LuaFunction callback)
	{
		// Reads the player's friend list; creatluatable is called once per friend with that
		// friend's id, and callback gets the empty success string only after the whole list has
		// been handed over.
		FB.API("me/friends", HttpMethod.GET, 
					 delegate (IGraphResult result) 
					 {
						if(result == null)
							callback.Call("Null Response !!");
						else if (!string.IsNullOrEmpty(result.Error))
							callback.Call("Error !! " + result.Error);
						else if (result.Cancelled)
							callback.Call("Cancelled !!");
						else if (!string.IsNullOrEmpty(result.RawResult))
						{
							IDictionary<string, object> dic = result.ResultDictionary;
				            // The parsed response is expected to hold a "data" array of objects;
				            // casts here throw if the JSON has another shape.
				            List<object> data = (List<object>)dic["data"];
				            foreach (object obj in data)
				            {
				                Dictionary<string, object> entry = (Dictionary<string, object>)obj;
				                creatluatable.Call(entry["id"].ToString());
				            }
							callback.Call(string.Empty);
						}
						else
							callback.Call("Empty Response !!");
					  },
					  null);
	}
	public static void APIAppRequests(LuaFunction creatluatable, LuaFunction callback)
	{
		FB.API("me/apprequests", HttpMethod.GET, 
					 delegate (IGraphResult result) 
					 {
						if(result == null)
							callback.Call("Null Response !!");
						else if (!string.IsNullOrEmpty(result.Error))
							callback.Call("Error !! " + result.Error);
						else if (result.Cancelled)
							callback.Call("Cancelled !!");
						else if (!string.IsNullOrEmpty(result.RawResult))
						{
							IDictionary<string, object> dic = result.ResultDictionary;
				            List<object> data = (List<object>)dic["data"];
				            foreach (object obj in data)
				            {
				                Dictionary<string, object> entry = (Dictionary<string, object>)obj;
								// Each request's sender is read from its nested "from" object, so
								// a sender who sent several requests is reported once per request.
								Dictionary<string, object> from = (Dictionary<string, object>)entry["from"];
				                creatluatable.Call(from["id"].ToString());
				            }
							callback.Call(string.Empty);
						}
						else
							callback.Call("Empty Response !!");
					  },
					  null);
	}
	public static void API(string api, LuaFunction callback)
	{
		// The api argument is a Graph path fetched with GET; on success the callback gets the raw
		// JSON text instead of an empty string, leaving parsing to the Lua side.
		FB.API(api, HttpMethod.GET, 
					 delegate (IGraphResult result) 
					 {
						if(result == null)
							callback.Call("Null Response !!");
						else if (!string.IsNullOrEmpty(result.Error))
							callback.Call("Error !! " + result.Error);
						else if (result.Cancelled)
							callback.Call("Cancelled !!");
						else if (!string.IsNullOrEmpty(result.RawResult))
							callback.Call(result.RawResult);
						else
							callback.Call("Empty Response !!");
					  },
					  null);
	}
	public static void Logout()
	{
		FB.LogOut();
	}
	public static bool PcisInitialized{get{ return false;}}
	public static string PCaccessToken{get{return string.Empty;}}
	public static string PCuserId{get{return string.Empty;}}
	public static bool PCIsLoggedIn{get{return false;}}
	public static void PCLogout()
	{}
	public static void PCFBLoginInit(string iScope)
	{}
	public static void PCShareDialog()
	{}
	public static void PCFBLogin(LuaFunction callback, LuaFunction failcallback)
	{}
	public static void PCAPIAppRequests(LuaFunction creatluatable, LuaFunction callback)
	{}
	static bool pcisInitialized = false;
}
