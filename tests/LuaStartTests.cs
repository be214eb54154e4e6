using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaInterface;
using UnityEngine;
using Xunit;

// Jobs 42 to 46: the Lua start, Lua's helpers, LuaBehaviour, the script loader and the localizer.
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
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Lua", "Old"));
        WriteScript(streaming, "Lua/Logic/A", "a = 1");
        WriteScript(streaming, "Lua/UI/B", "b = 2");
        File.WriteAllText(Path.Combine(streaming, "LuaScriptPathList.txt"), "Lua/Logic/A.lua\r\nLua/UI/B.lua\r\nLua/Missing.lua\r\n");

        bool done = false;
        LuaLocalizer.CopyLuaFilesToPersistent(() => done = true);
        TestSetup.RunFrames(() => done, 3000);
        Assert.Equal(File.ReadAllBytes(Path.Combine(streaming, "Lua/UI/B.lua")), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "Lua/UI/B.lua")));
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Lua/Logic/A.lua")));
        Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "Lua", "Old")));
    }
}
