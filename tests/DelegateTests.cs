using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// DelegateFactory and LuaHelper, with Lua functions as the game's scripts give them.
public class DelegateTests
{
    static object Sample(Type t)
    {
        if (t == typeof(string)) return "s";
        if (t == typeof(object[])) return new object[] { 1 };
        return t.IsValueType ? Activator.CreateInstance(t) : null;
    }

    [Fact]
    public void DelegateFactory_MakesEachRegisteredTypeFromALuaFunction()
    {
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            DelegateFactory.Init();
            L.DoString(@"
                count, self = 0, { name = 'self' }
                function f(...) count = count + 1 args = select('#', ...) first = ... return answer end
                function state() return count, args, first == self end");
            LuaFunction f = L.GetFunction("f");
            L.DoString("function getSelf() return self end");
            LuaTable self = (LuaTable)L.GetFunction("getSelf").LazyCall()[0];

            Assert.True(DelegateFactory.dict.Count >= 78);
            int calls = 0;
            foreach (KeyValuePair<Type, DelegateFactory.DelegateCreate> entry in DelegateFactory.dict)
            {
                var parameters = entry.Key.GetMethod("Invoke").GetParameters();
                object[] args = parameters.Select(p => Sample(p.ParameterType)).ToArray();
                foreach (bool withSelf in new[] { false, true })
                {
                    Delegate d = entry.Value(f, withSelf ? self : null, withSelf);
                    d.DynamicInvoke(args);
                    object[] state = L.GetFunction("state").LazyCall();
                    Assert.Equal((double)++calls, state[0]);
                    Assert.Equal((double)(parameters.Length + (withSelf ? 1 : 0)), state[1]);
                    Assert.Equal(withSelf, state[2]);
                }
                // A missing function still gives a delegate that does nothing.
                entry.Value(null, null, false).DynamicInvoke(args);
            }

            L.DoString("answer = 3");
            Assert.Equal(3, DelegateTraits<Comparison<int>>.Create(f)(1, 2));
            Assert.True(DelegateTraits<UIController.OnOpen>.Create(f)(new object[0]));
            Assert.Equal(3f, DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Create(f)());
        }
    }

    [Fact]
    public void LuaHelper_DefinesTextLayersUiHooksTweensNotificationsAndCapture()
    {
        PlayerLoop.Reset();
        Assert.True(LuaHelper.CheckDefine("TW"));
        LuaHelper.AddDefine("TEST");
        Assert.True(LuaHelper.CheckDefine("TEST"));
        LuaHelper.RemoveDefine("TEST");
        Assert.False(LuaHelper.CheckDefine("TEST"));
        Assert.True(LuaHelper.CheckApkMethodVer(LuaHelper.ApkMethodForLuaVer));
        Assert.False(LuaHelper.CheckApkMethodVer(LuaHelper.ApkMethodForLuaVer + 1));
        Assert.Equal(4, LuaHelper.GetBig5ToCharLength("中文"));
        Assert.Equal(4, LuaHelper.GetUnicodeToBytesLength("中文"));
        Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", LuaHelper.MD5("123456"));
        Assert.Equal("a%20b%2Fc", LuaHelper.EscapeURL("a b/c"));
        Assert.Equal("1,234,567", LuaHelper.GetMoneyString(1234567));

        GameObject root = new GameObject("root");
        GameObject child = new GameObject("child");
        child.transform.SetParent(root.transform);
        LuaHelper.SetLayerRecursively(root.transform, 5);
        Assert.Equal(5, child.layer);
        Assert.Same(child.transform, LuaHelper.FindChildRecursively(root.transform, "child"));
        Assert.Equal(2, LuaHelper.GetChildRecursively(root.transform).Length);
        root.AddComponent<VerticalLayoutGroup>();
        LuaHelper.SetLayoutGroupPadding(1, root, 1, 2, 3, 4);
        Assert.Equal(4, root.GetComponent<VerticalLayoutGroup>().padding.bottom);

        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            DelegateFactory.Init();
            L.DoString(@"
                seen = {}
                function record(v) seen[#seen + 1] = tostring(v) end
                function validate(text, index, c) if c == 'x' then return '' end return string.upper(c) end
                function result() return table.concat(seen, ';') end");
            LuaFunction record = L.GetFunction("record");
            Toggle toggle = new GameObject("toggle").AddComponent<Toggle>();
            LuaHelper.AddToggleOnValueChangeEvent(toggle, record);
            toggle.isOn = true;
            Slider slider = new GameObject("slider").AddComponent<Slider>();
            LuaHelper.AddSliderValueChangeEvent(slider, record);
            slider.value = 0.5f;
            InputField input = new GameObject("input").AddComponent<InputField>();
            LuaHelper.SetInputFieldOnValidateInput(input, L.GetFunction("validate"));
            LuaHelper.AddInputFieldValueChangeEvent(input, record);
            LuaHelper.AddInputFieldOnEndEdit(input, record);
            input.ActivateInputField();
            PlayerLoop.RunFrame();
            TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open("");
            typeof(InputField).GetField("m_Keyboard", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(input, keyboard);
            keyboard.text = "axb";
            PlayerLoop.RunFrame();
            keyboard.done = true;
            PlayerLoop.RunFrame();
            Assert.Equal("true;0.5;AB;AB", L.GetFunction("result").LazyCall()[0]);

            // Tweens made from Lua setters end at their target and call back.
            Action<Vector3> setter = DelegateTraits<Action<Vector3>>.Create(record);
            Tweener tween = LuaHelper.TweenVector3s(setter, Vector3.zero, new[] { Vector3.one, Vector3.one * 2 }, 0.2f, Ease.Linear, record, "moved");
            Assert.True(LuaHelper.TweenIsPlaying(tween));
            TestSetup.RunFrames(() => !LuaHelper.TweenIsPlaying(tween), 100);
            string[] seen = ((string)L.GetFunction("result").LazyCall()[0]).Split(';');
            Assert.Equal("moved", seen.Last());
            Assert.True(seen.Count(v => v.StartsWith("userdata")) >= 2);
            Tweener colour = LuaHelper.TweenColor(DelegateTraits<Action<Color>>.Create(record), Color.black, Color.white, 5f, Ease.Linear, record);
            LuaHelper.TweenKill(colour, true);
            Assert.False(LuaHelper.TweenIsPlaying(colour));
        }

        Assets.SimpleAndroidNotifications.NotificationManager.CancelAll();
        LuaHelper.AddNotifications(60, "title", "subtitle", "content");
        Assert.Equal("subtitle", Assets.SimpleAndroidNotifications.NotificationManager.Scheduled.Single().Message);
        LuaHelper.ClearAllNotifications();
        Assert.Empty(Assets.SimpleAndroidNotifications.NotificationManager.Scheduled);

        Application.persistentDataPath = TestSetup.NewFolder();
        Application.temporaryCachePath = TestSetup.NewFolder();
        NativeGallery.DevicePermission = NativeGallery.Permission.Denied;
        Assert.False(LuaHelper.TakeScreenShot("album", "shot.png"));
        NativeGallery.DevicePermission = NativeGallery.Permission.Granted;
        Assert.True(LuaHelper.TakeScreenShot("album", "shot.png"));
        LuaHelper.Share();
        PlayerLoop.RunFrame();
        Texture2D shot = new Texture2D(2, 2);
        Assert.True(shot.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Gallery", "album", "shot.png"))));
        Assert.Equal(Screen.width, shot.width);
        Assert.True(File.Exists(NativeShare.Shared.Last().Files.Single()));
        LuaHelper.PlayMovie("intro.mp4");
        Assert.Equal("intro.mp4", Handheld.playedMovie);
    }
}
