// Unity engine stand-in: assets (TextAsset, Texture, Sprite, AudioClip), AssetBundle and Resources.
// An AssetBundle is the stand-in's own plain format: a zip archive of files named by asset name.
// Text and bytes files load as TextAsset, .png/.jpg as Texture2D (or Sprite when asked for one, or
// when the image's .meta entry says it was imported as a sprite, "textureType: 8", as Unity's does),
// audio files as AudioClip, a .prefab entry as a new blank GameObject of that name, a .spriteatlas
// entry (a zip of PNG files) as a SpriteAtlas, a .asset entry whose text (Unity's YAML) holds
// "NavMeshData:" as NavMeshData. Resources.Load
// reads the same kinds from the Resources folder under Application.dataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;

        internal TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public override string ToString() { return text; }
    }

    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public AssetBundleRequest() { isDone = true; }
        public Object asset { get; internal set; }
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(byte[] zip)
        {
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in archive.Entries.Where(e => e.Name.Length > 0))
                    using (Stream s = e.Open())
                    {
                        MemoryStream ms = new MemoryStream();
                        s.CopyTo(ms);
                        entries[e.FullName] = ms.ToArray();
                    }
        }

        /// <summary>Null (with an error logged) when the file is missing or is not a bundle.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return LoadFromMemory(File.ReadAllBytes(path));
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            try { return new AssetBundle(binary); }
            catch (InvalidDataException) { Debug.LogError("Failed to decompress data for the AssetBundle"); return null; }
        }

        string Find(string assetName)
        {
            return entries.Keys.FirstOrDefault(k => string.Equals(k, assetName, StringComparison.OrdinalIgnoreCase))
                ?? entries.Keys.FirstOrDefault(k => string.Equals(Path.GetFileNameWithoutExtension(k), Path.GetFileNameWithoutExtension(assetName), StringComparison.OrdinalIgnoreCase));
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public Object LoadAsset(string name, Type type)
        {
            string key = Find(name);
            byte[] meta;
            bool sprite = key != null && entries.TryGetValue(key + ".meta", out meta) && Encoding.UTF8.GetString(meta).Contains("textureType: 8");
            return key == null ? null : Assets.Make(key, entries[key], type, sprite);
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest { asset = LoadAsset(name, type) }; }

        public Object[] LoadAllAssets() { return entries.Keys.Where(k => !k.EndsWith(".meta")).Select(k => Assets.Make(k, entries[k], typeof(Object))).ToArray(); }

        public AssetBundleRequest LoadAllAssetsAsync() { Object[] all = LoadAllAssets(); return new AssetBundleRequest { asset = all.FirstOrDefault() }; }

        public void Unload(bool unloadAllLoadedObjects) { entries.Clear(); destroyed = true; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(folder)) return null;
            string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Where(f => !f.EndsWith(".meta")).FirstOrDefault();
            return file == null ? null : Assets.Make(file, File.ReadAllBytes(file), systemTypeInstance);
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>Makes an asset of the asked type from a file's name and bytes.</summary>
    internal static class Assets
    {
        internal static Object Make(string fileName, byte[] bytes, Type type, bool sprite = false)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            Object asset;
            if (ext == ".prefab")
            {
                GameObject go = new GameObject(name);
                GameObject.live.Remove(go);
                asset = go;
            }
            else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                tex.name = name;
                asset = typeof(Sprite).IsAssignableFrom(type) || (sprite && type.IsAssignableFrom(typeof(Sprite))) ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : (Object)tex;
            }
            else if (ext == ".asset" && Encoding.UTF8.GetString(bytes).Contains("\nNavMeshData:"))
            {
                asset = new AI.NavMeshData();
            }
            else if (ext == ".spriteatlas")
            {
                using (ZipArchive archive = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                    asset = new U2D.SpriteAtlas(archive.Entries.Where(e => e.Name.Length > 0).Select(e =>
                    {
                        MemoryStream ms = new MemoryStream();
                        using (Stream s = e.Open()) s.CopyTo(ms);
                        return (Sprite)Make(e.Name, ms.ToArray(), typeof(Sprite));
                    }).ToArray());
            }
            else if (ext == ".wav" || ext == ".ogg" || ext == ".mp3")
            {
                asset = new AudioClip();
            }
            else
            {
                asset = new TextAsset(bytes);
            }
            asset.name = name;
            return type.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
