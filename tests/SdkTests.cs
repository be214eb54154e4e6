using System;
using System.Linq;
using Facebook.Unity;
using LuaInterface;
using Xunit;

// CGFacebook and InAppPurchase through their stand-ins, with Lua callbacks.
public class SdkTests
{
    const string Recorder = @"
        seen = {}
        function record(...) local t = {...} seen[#seen + 1] = table.concat(t, ',') end
        function result() return table.concat(seen, ';') end";

    static string Seen(LuaState L) { return (string)L.GetFunction("result").LazyCall()[0]; }

    [Fact]
    public void Facebook_LogsInRequestsSharesAndQueriesTheGraph_WithResultsInLua()
    {
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString(Recorder);
            LuaFunction record = L.GetFunction("record");
            CGFacebook.API("me", record);
            Assert.Equal("Error !! FB.Init has not been called", Seen(L));

            CGFacebook.Init();
            Assert.True(CGFacebook.isInitialized);
            Assert.False(CGFacebook.isLoggedIn);
            CGFacebook.Share("https://game.example/", "t", "d", "https://game.example/i.png", record);
            CGFacebook.Login(record, "public_profile,email");
            Assert.True(CGFacebook.isLoggedIn);
            Assert.Equal(FB.UserId, CGFacebook.userId);
            FB.Friends.Clear();
            FB.Friends.AddRange(new[] { "201", "202" });
            FB.RequestsFrom.Clear();
            FB.RequestsFrom.Add("301");
            CGFacebook.AppRequest("join", "", "202", "", "data", "title", record);
            CGFacebook.Share("https://game.example/", "t", "d", "https://game.example/i.png", record);
            CGFacebook.APIFriends(record, record);
            CGFacebook.APIAppRequests(record, record);
            CGFacebook.API("me", record);
            CGFacebook.API("me/feed", record);
            CGFacebook.Logout();
            Assert.False(CGFacebook.isLoggedIn);

            Assert.Equal("Error !! FB.Init has not been called;Error !! An active access token must be used;;;;201;202;;301;;{\"id\":\"" + FB.UserId + "\"};Error !! Unsupported get request: me/feed", Seen(L));
            Assert.Equal(new[] { "201" }, FB.SentRequests.Last().Value);
        }
    }

    [Fact]
    public void InAppPurchase_RefusesUnlistedProducts_AndTheStoreAnswersUnpaid()
    {
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString(Recorder + @"
                function paid(id, signature, json) record('paid', id) end
                function failed(error) record('failed', error) end
                function cancel() record('cancel') end");
            string error = null;
            UnityEngine.Application.LogCallback onLog = (text, stack, type) => { if (type == UnityEngine.LogType.Error) error = text; };
            UnityEngine.Application.logMessageReceived += onLog;
            InAppPurchase.Initialize(new[] { "gem_100", "gem_500" }, L.GetFunction("paid"), L.GetFunction("failed"), L.GetFunction("cancel"));
            InAppPurchase.PurchaseProduct("gold_1");
            Assert.Equal("", Seen(L));
            Assert.Contains("Not on the products", error);
            InAppPurchase.PurchaseProduct("gem_100");
            Assert.Equal("failed,unpaid", Seen(L));

            StoreBilling.ApproveNextPurchase();
            InAppPurchase.PurchaseProduct("gem_500");
            InAppPurchase.PurchaseProduct("gem_500");
            Assert.Equal("failed,unpaid;paid,gem_500;failed,unpaid", Seen(L));
            error = null;
            InAppPurchase.ConsumeProduct("gem_500");
            Assert.Null(error);
            InAppPurchase.ConsumeProduct("gem_500");
            Assert.Contains("Not purchased", error);
            UnityEngine.Application.logMessageReceived -= onLog;
        }
    }
}
