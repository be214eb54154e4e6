using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The start's first step, first-run copy, updates, the bundle index, assets, data, files.
public class ResourceTests
{
    static readonly string Shipped = Path.Combine(AppContext.BaseDirectory, "www");

    static byte[] Bytes(string s) { return Encoding.UTF8.GetBytes(s); }

    static void Start(string serverFolder)
    {
        TestResources.StartHost(serverFolder, () => CGResource.initialized || UnityEngine.Object.FindObjectOfType<CGResource>().uiCGResource.activeSelf);
    }

    [Fact]
    public void Start_TakesTheDataVersionAndConfig_OrOpensTheStoreDialog()
    {
        Start(Shipped);
        Assert.True(CGResource.initialized);
        Assert.Equal("1.0.0/", CGResource.resourcePath);
        Assert.True(CGConfig.Instance.EnableDownloadTimeOutBreak);

        string folder = TestResources.ServerFolder();
        File.WriteAllText(Path.Combine(folder, "LBM/TW/ResourcePath_ANDROID.txt"), "[{\"ExeVer\":\"1.0.0\",\"DataVer\":\"9\"}]");
        Start(folder);
        Assert.False(CGResource.initialized);
        CGResource resource = UnityEngine.Object.FindObjectOfType<CGResource>();
        Assert.True(resource.uiCGResource.activeSelf);
        Assert.Equal(ConstString.Inst.ERRORTEXT_DOWNLOAD, resource.text_Content.text);
        ExecuteEvents.Execute(resource.event_Check.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        Assert.Equal("https://store.example/app", Application.openedURL);
    }

    [Fact]
    public void FirstRun_CopiesTheInitialAssetsFromStreamingAssets()
    {
        string folder = TestResources.ServerFolder();
        File.WriteAllText(Path.Combine(folder, "LBM/TW/1.0.0/Android/config.txt"), "{\"CopyResourceFromStreamingAsset\":true}");
        string streaming = TestSetup.NewFolder();
        Application.streamingAssetsPath = streaming;
        string initial = Path.Combine(streaming, "InitialAsset", "AssetsBundles_ANDROID");
        Directory.CreateDirectory(Path.Combine(initial, "ui"));
        File.WriteAllText(Path.Combine(initial, "ui", "a.ab"), "bundle a");
        File.WriteAllText(Path.Combine(initial, "InitialAssetList.txt"), "ui/a.ab\n");
        var list = new BundleContainer { version = "7" };
        list.AddAssetsInfo("ui/a.ab", new BundleInfo("ui/a.ab", "ui/a.ab", 1, 8, false, null, null));
        File.WriteAllText(Path.Combine(initial, "ResourceList.txt"), Newtonsoft.Json.JsonConvert.SerializeObject(list));
        try
        {
            Start(folder);
            Assert.True(CGResource.initialized);
            Assert.Equal("bundle a", File.ReadAllText(Path.Combine(Application.persistentDataPath, "ui", "a.ab")));
            BundleContainer copied = BundleContainer.Load(Path.Combine(Application.persistentDataPath, "ResourceList.txt"));
            Assert.Equal("", copied.version);
            Assert.True(copied.bundles.ContainsKey("ui/a.ab"));
        }
        finally
        {
            CGConfig.Instance.CopyResourceFromStreamingAsset = false;
        }
    }

    static string Md5(byte[] data) { return data.MD5(); }

    [Fact]
    public void Update_DownloadsWhatDiffers_UnpacksPacks_AndRaisesLoadDataErrorForAMissingFile()
    {
        PlayerLoop.Reset();
        string persistent = TestSetup.NewFolder();
        Application.persistentDataPath = persistent;
        string server = TestSetup.NewFolder();
        string data = Path.Combine(server, "LBM", "TW", "1.0.0", "Android", "Data");
        Directory.CreateDirectory(data);
        byte[] plain = Bytes("plain data");
        File.WriteAllBytes(Path.Combine(data, "plain.bytes"), plain);
        File.WriteAllText(Path.Combine(data, "Plain.txt"), "plain.bytes|" + Md5(plain) + "|" + plain.Length + "\n");
        string pack = Path.Combine(data, "ui001.zfp");
        ZlibFilesPack.GeneratePack(pack, new[] { new ZSourceData { name = "ui/icon.ab", data = Bytes("icon bundle") }, new ZSourceData { name = "ui/bg.ab", data = Bytes("bg bundle") } });
        byte[] packed = File.ReadAllBytes(pack);
        File.WriteAllText(Path.Combine(data, "Packs.txt"), "ui001.zfp|" + Md5(packed) + "|" + packed.Length + "\n");

        using (DownloadServer http = new DownloadServer(server))
        {
            bool done = false;
            TestSetup.RunCoroutine(CGResource.UpdateDataByUrl(() => done = true, "TW/1.0.0/Android/Data/", "Plain.txt", false, false));
            Assert.True(done);
            Assert.Equal(plain, File.ReadAllBytes(Path.Combine(persistent, "plain.bytes")));
            Assert.Equal(plain.Length, CGResource.need_download_size);
            Assert.Equal(1f, CGResource.luaProgress);
            Assert.Equal("plain.bytes|" + Md5(plain) + "|" + plain.Length, File.ReadAllText(Path.Combine(persistent, "Plain.txt")).Trim());

            // With bAsk the update waits until its caller (Lua, in the game) opens check_start_downloadBase.
            done = false;
            Coroutines.Start(CGResource.UpdateDataByUrl(() => done = true, "TW/1.0.0/Android/Data/", "Packs.txt", true, true));
            TestSetup.RunFrames(() => CGResource.check_start_downloadBase, 3000);
            for (int i = 0; i < 5; i++) PlayerLoop.RunFrame();
            Assert.False(done);
            CGResource.check_start_downloadBase = false;
            TestSetup.RunFrames(() => done, 3000);
            Assert.Equal("icon bundle", File.ReadAllText(Path.Combine(persistent, "ui", "icon.ab")));
            Assert.Equal("bg bundle", File.ReadAllText(Path.Combine(persistent, "ui", "bg.ab")));
            Assert.Contains("ui001.zfp|", File.ReadAllText(Path.Combine(persistent, "Packs.txt")));

            // A second run finds nothing that differs: only the list is fetched.
            int requests = http.Requests;
            TestSetup.RunCoroutine(CGResource.UpdateDataByUrl(null, "TW/1.0.0/Android/Data/", "Plain.txt", false, false));
            Assert.Equal(requests + 1, http.Requests);
            Assert.Equal(0, CGResource.need_download_size);

            // A listed file the server lacks raises the load-data error and is not recorded.
            File.AppendAllText(Path.Combine(data, "Plain.txt"), "gone.bytes|abc|5\n");
            bool error = false;
            CGResource.onLoadDataError = () => error = true;
            CGResource.DownLoadUpdateUrl("TW/1.0.0/Android/Data/", "Plain.txt", false, false, null, null, null);
            TestSetup.RunFrames(() => CGResource.loaded, 3000);
            Assert.True(error);
            Assert.DoesNotContain("gone.bytes", File.ReadAllText(Path.Combine(persistent, "Plain.txt")));

            // So does a pack that does not unpack whole.
            error = false;
            byte[] cut = packed.Take(packed.Length - 5).ToArray();
            File.WriteAllBytes(Path.Combine(data, "bad001.zfp"), cut);
            File.WriteAllText(Path.Combine(data, "Broken.txt"), "bad001.zfp|" + Md5(cut) + "|" + cut.Length + "\n");
            TestSetup.RunCoroutine(CGResource.UpdateDataByUrl(null, "TW/1.0.0/Android/Data/", "Broken.txt", true, false));
            Assert.True(error);
            Assert.DoesNotContain("bad001.zfp", File.ReadAllText(Path.Combine(persistent, "Broken.txt")));
            CGResource.onLoadDataError = null;
        }
    }

    [Fact]
    public void BundleIndex_LoadsSavesAndMergesMatchingBundlesFromTheServer()
    {
        string dir = TestSetup.NewFolder();
        var container = new BundleContainer { version = "3" };
        container.AddAssetsInfo("ui/a", new BundleInfo("ui/a", "ui/a", 12, 34, true, new List<string> { "Assets/UI/a.png" }, new List<string> { "font" }));
        container.AddAssetsInfo("ui/a", new BundleInfo("ui/a", "other", 0, 0, false, null, null));
        container.Save(dir + "/sub", "List");
        BundleContainer back = BundleContainer.Load(dir + "/sub/List.txt");
        Assert.Equal("3", back.version);
        Assert.Equal("ui/a", back.bundles["ui/a"].path);
        Assert.Equal(new[] { "font" }, back.bundles["ui/a"].dependencies);
        Assert.Throws<FileNotFoundException>(() => BundleContainer.Load(dir + "/none.txt"));

        PlayerLoop.Reset();
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "ui/base", new Dictionary<string, byte[]> { { "base.txt", Bytes("base") } } } });
        string server = TestSetup.NewFolder();
        Directory.CreateDirectory(Path.Combine(server, "LBM", "Extra"));
        var extra = new BundleContainer();
        extra.AddAssetsInfo("map/m1", new BundleInfo("map/m1", "map/m1", 0, 0, false, new List<string> { "Assets/Map/m1.txt" }, null));
        extra.AddAssetsInfo("npc/n1", new BundleInfo("npc/n1", "npc/n1", 0, 0, false, new List<string> { "Assets/Npc/n1.txt" }, null));
        File.WriteAllText(Path.Combine(server, "LBM", "Extra", "ResourceList.txt"), Newtonsoft.Json.JsonConvert.SerializeObject(extra));
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "map"));
        using (var zip = System.IO.Compression.ZipFile.Open(Path.Combine(Application.persistentDataPath, "map", "m1"), System.IO.Compression.ZipArchiveMode.Create))
            using (var w = new StreamWriter(zip.CreateEntry("m1.txt").Open())) w.Write("map one");

        bool merged = false;
        using (new DownloadServer(server))
        {
            CGResource.UpdateResourceList("Extra/", new[] { "^map/" }, () => merged = true);
            TestSetup.RunFrames(() => merged, 3000);
        }
        var got = new List<string>();
        CGResource.LoadRes("m1", "", (name, asset, args) => got.Add(((TextAsset)asset).text));
        CGResource.LoadRes("n1", "", (name, asset, args) => got.Add("n1"));
        CGResource.LoadRes("base", "", (name, asset, args) => got.Add(((TextAsset)asset).text));
        TestSetup.RunFrames(() => got.Count == 2, 3000);
        for (int i = 0; i < 10; i++) PlayerLoop.RunFrame();
        Assert.Equal(new[] { "base", "map one" }, got.OrderBy(s => s));
    }

    [Fact]
    public void Assets_ReachCSharpAndLuaCallbacks_AndUnloadReleasesTheirBundles()
    {
        PlayerLoop.Reset();
        var png = new Texture2D(2, 2).EncodeToPNG();
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>>
        {
            { "ui/icons", new Dictionary<string, byte[]> { { "icon.txt", Bytes("ICON") }, { "logo.png", png } } },
            { "ui/panel", new Dictionary<string, byte[]> { { "panel.prefab", new byte[0] } } },
        });
        var got = new List<string>();
        CGResource.LoadRes("icon", "ui", (name, asset, args) => got.Add(name + ":" + ((TextAsset)asset).text + ":" + args[0]), 7);
        CGResource.LoadResByAB("panel", "", "ui/panel", (name, asset, args) => got.Add(name + ":" + (asset is GameObject)));
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString("loaded = {} function onload(name, asset, args) loaded[#loaded + 1] = name end function count() return #loaded end");
            CGResource.LoadRes("logo", "", L.GetFunction("onload"), 1);
            TestSetup.RunFrames(() => got.Count == 2 && Convert.ToInt32(L.GetFunction("count").LazyCall()[0]) == 1, 3000);
        }
        Assert.Contains("icon:ICON:7", got);
        Assert.Contains("panel:True", got);

        CGResource resource = CGResource.instance;
        Texture2D logo = resource.LoadResImmediately("logo", "ui/icons") as Texture2D;
        Assert.Equal(2, logo.width);
        Assert.Null(resource.LoadResImmediately("logo", "ui/none"));

        // The bundle locked as "ui" stays until Unload("ui"); PrepareReload waits for every bundle to go.
        var bundles = (System.Collections.IDictionary)typeof(CGResource).GetField("bundleRequests", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(resource);
        for (int i = 0; i < 5; i++) PlayerLoop.RunFrame();
        Assert.Equal(1, bundles.Count);
        CGResource.Unload("ui");
        TestSetup.RunFrames(() => bundles.Count == 0, 50);
        CGResource.LoadRes("icon", "ui", (name, asset, args) => got.Add("again"));
        TestSetup.RunFrames(() => got.Contains("again"), 3000);
        CGResource.PrepareReload();
        Assert.True(CGResource.IsReleasing);
        TestSetup.RunFrames(() => !CGResource.IsReleasing, 50);
        Assert.Equal(0, bundles.Count);
        Assert.False(CGResource.initialized);
    }

    [Fact]
    public void Data_GivesAReaderOverTheTextAssetBytes()
    {
        PlayerLoop.Reset();
        byte[] table = { 1, 0, 2, 0, 0, 0 };
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>> { { "data/tables", new Dictionary<string, byte[]> { { "Client_k1.bytes", table } } } });
        Application.dataPath = TestSetup.NewFolder();
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources", "Config"));
        File.WriteAllBytes(Path.Combine(Application.dataPath, "Resources", "Config", "local.bytes"), table);

        var read = new List<string>();
        CGResource.LoadData("Client_k1", (name, reader) => read.Add(name + ":" + reader.ReadUInt16(false) + "," + reader.ReadUInt32(false)));
        CGResource.LoadDataByAB("Client_k1", "data/tables", (name, reader) => read.Add("ab:" + reader.Length));
        using (LuaState L = new LuaState())
        {
            LuaBinder.Bind(L);
            L.DoString("seen = {} function ondata(a, b, c) seen[#seen + 1] = tostring(a) end function count() return #seen end");
            CGResource.LoadData("Client_k1", L.GetFunction("ondata"), 5);
            CGResource.ResourcesLoadData("Config/local", L.GetFunction("ondata"));
            TestSetup.RunFrames(() => read.Count == 2 && Convert.ToInt32(L.GetFunction("count").LazyCall()[0]) == 2, 3000);
        }
        Assert.Contains("Client_k1:1,2", read);
        Assert.Contains("ab:6", read);
    }

    [Fact]
    public void FilesAndText_ReadWriteAppendRemoveAndDownload()
    {
        Application.persistentDataPath = TestSetup.NewFolder();
        CGResource.WriteText("sub/a.txt", "一");
        CGResource.AppendText("sub/a.txt", "二");
        Assert.Equal("一二", CGResource.ReadText("sub/a.txt"));
        CGResource.WriteText("sub/a.txt", "");
        Assert.Equal("一二", CGResource.ReadText("sub/a.txt"));
        Assert.Equal(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "sub/a.txt")), CGResource.DownloadFile("sub/a.txt", false));
        CGResource.RemoveFile("sub/a.txt");
        Assert.Equal(string.Empty, CGResource.ReadText("sub/a.txt"));
        Assert.Null(CGResource.DownloadFile("sub/a.txt", false));

        string server = TestSetup.NewFolder();
        Directory.CreateDirectory(Path.Combine(server, "LBM", "Android"));
        Directory.CreateDirectory(Path.Combine(server, "LBM", "TW", "2.0", "Android"));
        File.WriteAllText(Path.Combine(server, "LBM", "notice.txt"), "notice");
        File.WriteAllText(Path.Combine(server, "LBM", "TW", "2.0", "Android", "news.txt"), "news");
        Texture2D red = new Texture2D(3, 2);
        red.SetPixel(0, 0, Color.red);
        File.WriteAllBytes(Path.Combine(server, "LBM", "Android", "pic.png"), red.EncodeToPNG());
        typeof(CGResource).GetProperty("resourceVersion").SetValue(null, "2.0");
        using (new DownloadServer(server))
        {
            Assert.Equal("notice", CGResource.DownloadText("notice.txt", false));
            Assert.Null(CGResource.DownloadText("none.txt", false));
            Texture pic = CGResource.DownloadTexture("pic.png", true);
            Assert.Equal(3, pic.width);
            Assert.Null(CGResource.DownloadTexture("none.png", true));
            string text = null;
            CGResource.DownloadText_Async("news.txt", true, true, t => text = t);
            TestSetup.RunFrames(() => text != null, 3000);
            Assert.Equal("news", text);
        }

        Assert.Equal(-1f, CGResource.getBatteryLevel());
        Assert.Equal(BatteryStatus.Unknown, CGResource.getBatteryStatus());
        Assert.Equal((int)EResType.EResTypeWiFi, CGResource.GetNetWrokStatus());
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.Equal((int)EResType.EResTypeNotReachable, CGResource.GetNetWrokStatus());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}
