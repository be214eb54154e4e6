using System;
using System.Collections.Generic;
using System.IO;
using com.adjust.sdk;
using Firebase;
using Firebase.Messaging;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    static LuaState NewState()
    {
        LuaState L = new LuaState();
        LuaBinder.Bind(L);
        return L;
    }

    [Fact]
    public void LuaReadsEnumMembersAndHandsThemBack()
    {
        using (LuaState L = NewState())
        {
            L.DoString("function get(e, name) return _G[e][name] end");
            foreach (Type t in new[] { typeof(eDirection), typeof(eNpc_Action), typeof(eRole_Kind) })
                foreach (string name in Enum.GetNames(t))
                    Assert.Equal(Enum.Parse(t, name), L.GetFunction("get").LazyCall(t.Name, name)[0]);

            L.DoString("function same() return eDirection.IntToEnum(2) == eDirection.right, tostring(eDirection.left_under) end");
            Assert.Equal(new object[] { true, "left_under" }, L.GetFunction("same").LazyCall());
            Assert.Equal(eNpc_Action.Action_Walk, L.GetFunction("get").Invoke<string, string, eNpc_Action>("eNpc_Action", "Action_Walk"));
        }
    }

    [Fact]
    public void LuaBuildsAdjustConfigAndEventAndReadsResponses()
    {
        using (LuaState L = NewState())
        {
            L.DoString(@"
                local sdk = com.adjust.sdk
                function build()
                    local config = sdk.AdjustConfig.New('app-token', sdk.AdjustEnvironment.Sandbox)
                    config:setLogLevel(sdk.AdjustLogLevel.Warn)
                    config:setDelayStart(2.5)
                    config:setSendInBackground(true)
                    config:setAppSecret(1, 2, 3, 4, 5)
                    local event = sdk.AdjustEvent.New('event-token')
                    event:setRevenue(0.99, 'USD')
                    event:addCallbackParameter('level', '3')
                    return config, event
                end
                function read(dict)
                    local s = sdk.AdjustEventSuccess.New('{""adid"":""a1"",""eventToken"":""e1"",""jsonResponse"":{""x"":""1""}}')
                    local f = sdk.AdjustEventFailure.New(dict)
                    f.Message = 'down'
                    return s.Adid, s.EventToken, s:GetJsonResponse(), f.Message, f.WillRetry, f.CallbackId
                end
                function convert()
                    local U = sdk.AdjustUtils
                    return U.ConvertLogLevel(sdk.AdjustLogLevel.Info), U.ConvertBool(true), U.ConvertBool(nil), U.ConvertLong(7), U.KeyAdid
                end");

            object[] built = L.GetFunction("build").LazyCall();
            AdjustConfig config = (AdjustConfig)built[0];
            Assert.Equal("app-token", config.AppToken);
            Assert.Equal(AdjustEnvironment.Sandbox, config.Environment);
            Assert.Equal(AdjustLogLevel.Warn, config.LogLevel);
            Assert.Equal(2.5, config.DelayStart);
            Assert.True(config.SendInBackground);
            Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, config.AppSecret);
            AdjustEvent adjustEvent = (AdjustEvent)built[1];
            Assert.Equal("event-token", adjustEvent.EventToken);
            Assert.Equal(0.99, adjustEvent.Revenue);
            Assert.Equal("USD", adjustEvent.Currency);
            Assert.Equal("3", adjustEvent.CallbackParameters["level"]);

            Dictionary<string, string> dict = new Dictionary<string, string> { { "willRetry", "true" }, { "callbackId", "c9" } };
            Assert.Equal(new object[] { "a1", "e1", "{\"x\":\"1\"}", "down", true, "c9" }, L.GetFunction("read").LazyCall(dict));
            Assert.Equal(new object[] { 2.0, 1.0, -1.0, 7.0, "adid" }, L.GetFunction("convert").LazyCall());
        }
    }

    [Fact]
    public void FirebaseMessageInitializesSubscribesAndPassesMessagesAndTokens()
    {
        FirebaseApp.DeviceDependencyStatus = DependencyStatus.UnavailableUpdating;
        bool initialized = false, subscribed = false, unsubscribed = false;
        FirebaseNotification received = null;
        string token = null;
        FirebaseMessage.OnInitialized = () => initialized = true;
        FirebaseMessage.OnMessageReceived = n => received = n;
        int mainThread = Environment.CurrentManagedThreadId, tokenThread = 0;
        FirebaseMessage.OnTokenReceived = t => { token = t; tokenThread = Environment.CurrentManagedThreadId; };
        using (LuaState L = NewState())
        {
            L.DoString("FirebaseMessage.InitializeFirebase() FirebaseMessage.SubscribueAsync('lua-news')");
            TestSetup.RunFrames(() => initialized);
            FirebaseMessage.SubscribueAsync("news", () => subscribed = true);
            FirebaseMessage.UnsubscribueAsync("lua-news", () => unsubscribed = true);
            TestSetup.RunFrames(() => subscribed && unsubscribed);
            Assert.Equal(new[] { "news" }, FirebaseMessaging.Topics);

            FirebaseNotification notification = new FirebaseNotification { Title = "Gift", Body = "A gift waits", Badge = "1" };
            // The service raises its events on a thread of its own; the handlers run on the main thread.
            System.Threading.Thread service = new System.Threading.Thread(() =>
            {
                FirebaseMessaging.ReceiveMessage(new Firebase.Messaging.FirebaseMessage { Notification = notification });
                FirebaseMessaging.ReceiveToken("token-1");
            });
            service.Start();
            service.Join();
            TestSetup.RunFrames(() => token != null);
            Assert.Same(notification, received);
            Assert.Equal("token-1", token);
            Assert.Equal(mainThread, tokenThread);

            L.DoString(@"function read(n)
                return FirebaseMessage.Token, FirebaseMessage.Initialized, FirebaseMessage.DependencyStatus == Firebase.DependencyStatus.UnavailableUpdating,
                    n.Title, n.Body, n.Badge, n.Sound
            end");
            Assert.Equal(new object[] { "token-1", true, true, "Gift", "A gift waits", "1", null }, L.GetFunction("read").LazyCall(received));
        }
    }

    [Fact]
    public void ScreenCaptureWritesItsFileAndReturnsItsTexture()
    {
        Application.persistentDataPath = TestSetup.NewFolder();
        Screen.width = 64;
        Screen.height = 48;
        using (LuaState L = NewState())
        {
            L.DoString("function shot() UnityEngine.ScreenCapture.CaptureScreenshot('shot.png') return UnityEngine.ScreenCapture.CaptureScreenshotAsTexture(2) end");
            Texture2D texture = (Texture2D)L.GetFunction("shot").LazyCall()[0];
            Assert.Equal(128, texture.width);
            Assert.Equal(96, texture.height);
            Assert.Equal(255, texture.GetPixels32()[0].a);

            byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "shot.png"));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[0..4]);
            Assert.Equal(64, png[19]);
            Assert.Equal(48, png[23]);
        }
    }

    [Fact]
    public void ErrorsCrossBetweenLuaAndCSharp()
    {
        using (LuaState L = NewState())
        {
            LuaException e = Assert.Throws<LuaException>(() => L.DoString("local t = nil\nlocal x = t.field", "broken.lua"));
            Assert.Contains("broken.lua:2:", e.Message);
            Assert.Throws<LuaException>(() => L.DoString("this is not lua"));

            L.DoString(@"
                local sdk = com.adjust.sdk
                local config = sdk.AdjustConfig.New('app', sdk.AdjustEnvironment.Production)
                function try(f) local ok, message = pcall(f) return ok, message end
                function badJson() return sdk.AdjustEventSuccess.New('{not json') end
                function noToken() return sdk.AdjustEvent.New() end
                function wrongLevel() config:setLogLevel('loud') end
                function wrongFlag() config:setSendInBackground(1) end
                function writeEnum() eDirection.right = 3 end");
            LuaFunction attempt = L.GetFunction("try");
            foreach (string name in new[] { "badJson", "noToken", "wrongLevel", "wrongFlag", "writeEnum" })
                Assert.Equal(false, attempt.LazyCall(L.GetFunction(name))[0]);
            Assert.Contains("invalid arguments to ctor method", (string)attempt.LazyCall(L.GetFunction("noToken"))[1]);
            Assert.Contains("bad argument #2", (string)attempt.LazyCall(L.GetFunction("wrongLevel"))[1]);

            LuaException inCall = Assert.Throws<LuaException>(() => L.GetFunction("noToken").Call());
            Assert.Contains("invalid arguments to ctor method", inCall.Message);
        }
    }
}
