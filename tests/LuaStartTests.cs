using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaInterface;
using UnityEngine;
using Xunit;

// The Lua start, Lua's helpers, LuaBehaviour, the script loader and the localizer.
public class LuaStartTests
{
    /// <summary>Writes a script as the project stores them: encrypted with its own key.</summary>
    internal static void WriteScript(string folder, string name, string source)
    {
        string path = Path.Combine(folder, name + ".lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, CryptUtils.EnCrypt(Encoding.UTF8.GetBytes(source), ProjectSetting.Project_EnCrypt_Key, ProjectSetting.Project_EnCrypt_IV));
    }

    [Fact]
    public void ScriptLoader_DecryptsFromTheSearchPathsAndStreamingAssets_AndRequireGoesThroughIt()
    {
        string folder = TestSetup.NewFolder();
        WriteScript(folder, "Logic/Main", "local util = require 'Logic/Util' function answer() return util.twice(21) end");
        WriteScript(folder, "Logic/Util", "return { twice = function(n) return n * 2 end }");
        WriteScript(RMSGlobal.STREAMINGASSETS_LUA_PATH, "Logic/Packaged", "function packaged() return 'from the package' end");
        File.WriteAllText(Path.Combine(folder, "Plain.lua"), "function plain() end");

        new ArtifactLuaFileUtils();
        using (LuaState L = new LuaState())
        {
            L.AddSearchPath(folder);
            L.DoFile("Logic/Main");
            Assert.Equal(42.0, L.GetFunction("answer").LazyCall()[0]);

            // A script stored unencrypted is refused, and StreamingAssets is read only when the
            // config loads from there.
            Assert.Null(LuaFileUtils.Instance.ReadFile("Plain"));
            Assert.Null(LuaFileUtils.Instance.ReadFile("Logic/Packaged"));
            CGConfig.Instance.EnableLoadFromStreaminAsset = true;
            try
            {
                L.DoFile("Logic/Packaged");
                Assert.Equal("from the package", L.GetFunction("packaged").LazyCall()[0]);
            }
            finally
            {
                CGConfig.Instance.EnableLoadFromStreaminAsset = false;
            }
        }
    }

    [Fact]
    public void Localizer_CopiesTheListedScriptsToPersistentData_AndCallsBack()
    {
        PlayerLoop.Reset();
        string streaming = Application.streamingAssetsPath;
        Application.persistentDataPath = TestSetup.NewFolder();
        // With no list to read, nothing is copied and the callback still comes.
        bool done = false;
        LuaLocalizer.CopyLuaFilesToPersistent(() => done = true);
        TestSetup.RunFrames(() => done, 3000);

        WriteScript(streaming, "Lua/Logic/A", "a = 1");
        WriteScript(streaming, "Lua/UI/B", "b = 2");
        File.WriteAllText(Path.Combine(streaming, "LuaScriptPathList.txt"), "Lua/Logic/A.lua\r\nLua/UI/B.lua\r\nLua/Missing.lua\r\n");

        done = false;
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Lua", "Old"));
        LuaLocalizer.CopyLuaFilesToPersistent(() => done = true);
        TestSetup.RunFrames(() => done, 3000);
        Assert.Equal(File.ReadAllBytes(Path.Combine(streaming, "Lua/UI/B.lua")), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Lua/UI/B.lua")));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Lua/Logic/A.lua")));
        Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "Lua", "Old")));
    }
}

// The Lua start from the host's first scene: the main script, Lua's calls and LuaBehaviour.
public class LuaRunTests
{
    /// <summary>The host's first scene, run until the main script has run and ticked a few frames.</summary>
    static void StartGame(string serverFolder)
    {
        TestResources.StartHost(serverFolder, () => Lua.initialized && Frames() > 3);
    }

    static int Frames()
    {
        LuaFunction count = Lua.luaState == null ? null : Lua.luaState.GetFunction("FrameCount", false);
        if (count == null && Lua.luaState != null)
        {
            Lua.DoString("function FrameCount() return LuaArtifact and LuaArtifact.frames or 0 end");
            count = Lua.luaState.GetFunction("FrameCount", false);
        }
        return count == null ? 0 : Convert.ToInt32(count.LazyCall()[0]);
    }

    [Fact]
    public void Start_DownloadsTheScripts_RunsTheMainScriptWithEveryBinding_AndTicks()
    {
        StartGame(TestResources.ServerFolder(null));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Lua/Logic/LuaArtifact.lua")));
        Lua.DoString("function bound() return tostring(eDirection.right), type(UnityEngine.ScreenCapture), type(Event_Data.EventEntity) end");
        Assert.Equal(new object[] { "right", "table", "table" }, Lua.LazyDoFunction("_G", "bound"));

        // With the config reading from StreamingAssets, nothing is downloaded.
        string packaged = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Lua", "Logic", "LuaArtifact.lua");
        Directory.CreateDirectory(Path.Combine(RMSGlobal.STREAMINGASSETS_LUA_PATH, "Logic"));
        File.Copy(packaged, Path.Combine(RMSGlobal.STREAMINGASSETS_LUA_PATH, "Logic", "LuaArtifact.lua"), true);
        try
        {
            StartGame(TestResources.ServerFolder("{\"EnableLoadFromStreaminAsset\":true}"));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "Lua/Logic/LuaArtifact.lua")));
        }
        finally
        {
            CGConfig.Instance.EnableLoadFromStreaminAsset = false;
        }
    }

    [Fact]
    public void LuaCalls_DoNothingBeforeTheStart_ThenRunAndReturnResults()
    {
        PlayerLoop.Reset();
        Lua.initialized = false;
        Assert.Null(Lua.LazyDoFunction("Calc", "Add", 1, 2));
        Lua.DoString("error('must not run')");

        new GameObject("Lua").AddComponent<Lua>();
        LuaStartTests.WriteScript(RMSGlobal.STREAMINGASSETS_LUA_PATH, "Logic/CalcMain", "Calc = {} function Calc.Add(a, b) return a + b, 'sum' end function Calc.Keep(v) kept = v end");
        CGConfig.Instance.EnableLoadFromStreaminAsset = true;
        Lua.luaMainScriptName = "CalcMain";
        try
        {
            Lua.Initialize();
        }
        finally
        {
            CGConfig.Instance.EnableLoadFromStreaminAsset = false;
            Lua.luaMainScriptName = "LuaArtifact";
        }
        Assert.Equal(new object[] { 3.0, "sum" }, Lua.LazyDoFunction("Calc", "Add", 1, 2));
        Assert.Null(Lua.LazyDoFunction("Calc", "Missing"));
        Lua.DoFunction("Calc", "Keep", "value");
        Lua.DoString("function getKept() return kept end");
        Assert.Equal("value", Lua.luaState.GetFunction("getKept").LazyCall()[0]);
        Lua.MemoryCollect();
    }

    [Fact]
    public void LuaBehaviour_CallsTheModuleNamedAfterItsObject()
    {
        StartGame(TestResources.ServerFolder(null));
        Lua.DoString(@"
            calls = {}
            UIShop = {}
            function UIShop.Awake(go) awoke = go calls[#calls + 1] = 'Awake' end
            function UIShop.Start() calls[#calls + 1] = 'Start ' .. tostring(_G['UI_Shop(Clone)'].gameObject == awoke) end
            function UIShop.OnClick(go) calls[#calls + 1] = 'OnClick ' .. tostring(go ~= nil and go ~= awoke) end
            function getCalls() return table.concat(calls, ';') end");
        GameObject shop = new GameObject("UI_Shop(Clone)");
        shop.AddComponent<LuaBehaviour>();
        PlayerLoop.RunFrame();
        shop.SendMessage("OnClick");
        shop.SendMessage("OnClickEvent", new GameObject("Buy"));
        Assert.Equal("Awake;Start true;OnClick false;OnClick true", Lua.luaState.GetFunction("getCalls").LazyCall()[0]);
    }
}
