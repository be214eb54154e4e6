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
}
