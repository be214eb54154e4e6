using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>Installs asset bundles (the engine stand-in's zip form) and their ResourceList.txt index
/// under a new persistentDataPath, as a finished update leaves them, and makes CGResource load them.</summary>
static class TestResources
{
    /// <summary>bundles: bundle path → (asset file name → bytes). Returns the new persistentDataPath.</summary>
    internal static string Install(Dictionary<string, Dictionary<string, byte[]>> bundles)
    {
        string dir = TestSetup.NewFolder();
        Application.persistentDataPath = dir;
        var container = new BundleContainer { version = "1" };
        foreach (var bundle in bundles)
        {
            string file = Path.Combine(dir, bundle.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                foreach (var asset in bundle.Value)
                    using (Stream s = zip.CreateEntry(asset.Key).Open()) s.Write(asset.Value, 0, asset.Value.Length);
            container.AddAssetsInfo(bundle.Key, new BundleInfo(bundle.Key, bundle.Key, 0, new FileInfo(file).Length, false,
                bundle.Value.Keys.Where(k => !k.EndsWith(".meta")).Select(k => "Assets/Bundle/" + k).ToList(), null));
        }
        File.WriteAllText(Path.Combine(dir, "ResourceList.txt"), JsonConvert.SerializeObject(container));
        CGResource.initialized = true;
        CGResource.loadSourceList();
        return dir;
    }

    /// <summary>A copy of the shipped download folder, to change for one test; config replaces config.txt.</summary>
    internal static string ServerFolder(string config = null)
    {
        string dir = TestSetup.NewFolder();
        string shipped = Path.Combine(System.AppContext.BaseDirectory, "www");
        foreach (string f in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(dir, Path.GetRelativePath(shipped, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        if (config != null) File.WriteAllText(Path.Combine(dir, "LBM/TW/1.0.0/Android/config.txt"), config);
        return dir;
    }

    /// <summary>The host's first scene on a new persistentDataPath, run against a download server until done.</summary>
    internal static void StartHost(string serverFolder, System.Func<bool> done)
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = TestSetup.NewFolder();
        CGResource.initialized = false;
        Lua.initialized = false;
        using (new DownloadServer(serverFolder))
        {
            Program.BuildScene();
            TestSetup.RunFrames(done, 3000);
        }
    }
}
