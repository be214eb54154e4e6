/*
 * Keeps the game's downloadable resources current and loads assets from them. It reads an online
 * version table, then fetches a config file and may copy bundled initial assets from
 * StreamingAssets into local storage. UpdateDataByUrl compares a remote file list of
 * "name|hash|size" lines with a local record of the same name, downloads the changed files
 * (optionally queueing them for one-at-a-time decompression) and appends each finished file to the
 * record. Asset loads go into assetRequests, and FixedUpdate drives them: it loads dependencies,
 * fetches the bundle, loads the asset and calls C# or Lua handlers. Static flags (initialized,
 * loaded, state) are the shared status other code polls, and asset loading does nothing until
 * initialized is true.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Stopwatch = System.Diagnostics.Stopwatch;
using Newtonsoft.Json;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using LuaInterface;

/// <summary>
/// Used as a single scene object reached through the static instance property; Awake overwrites the
/// cached instance, so the most recently awakened component becomes the one every static method
/// uses.
/// </summary>
public class CGResource : MonoBehaviour
{
    /// <summary>
    /// Panel shown only when the version table has no entry for this build;
    /// CheckVersionCoroutine_Sub_OpenDownloadStore fills the title, content and button fields below
    /// and wires the click handler.
    /// </summary>
    public GameObject uiCGResource;
    public Text text_Title;
    public Text text_Content;
    public UIEvent event_Check;
    public Text text_Button;


    /// <summary>
    /// Values are explicit bytes. Assigning one of the three error values through the state setter
    /// also clears loaded and raises the matching static event.
    /// </summary>
    public enum EState : byte
    {
        Normal = 0,
        Downloading = 5,
        Downloaded = 6,
        LoadCheckError = 7,
        LoadDataError = 8,
        SaveDataError = 9
    }

    /// <summary>
    /// One entry of a download list: info holds the raw list line (name|hash, optionally |size),
    /// and isSub marks a file that must be fetched from the sub path instead of the base URL.
    /// </summary>
    public class ResourceInfo
    {
        public string info;
        public bool isSub;
    }

    /// <summary>
    /// Invoked by the state setter when the matching error state is assigned; being static,
    /// subscribers attach without needing the instance.
    /// </summary>
    public static CGResourceEvent onLoadDataError;
    public static CGResourceEvent onLoadCheckError;
    public static CGResourceEvent onSaveDataError;
    public static CGResourceEvent onResourceVersionError;

    private static CGResource m_Instance;

    private AssetBundle assetMapBundle;
    private static System.Action<string> ec;
    /// <summary>
    /// Bundle catalogue parsed from ResourceList.txt by loadSourceList and extended by
    /// DoUpdateResourceList; DoLoadAsset falls back to its bundles, keyed by bundle name, when a
    /// name is not in the asset index.
    /// </summary>
    private BundleContainer bundleContainer = new BundleContainer();
    /// <summary>
    /// Index from short asset name (file name without folders or extension) to the bundle holding
    /// it; when two bundles share a name, the first one stays and the duplicate is logged or
    /// ignored.
    /// </summary>
    private Dictionary<string, BundleInfo> assets = new Dictionary<string, BundleInfo>();
    private Dictionary<string, AssetBundle> m_LocalAssets = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Pending asset loads keyed by asset name. Each entry collects every handler registered before
    /// the load finishes, and CheckLoadRequest removes it after calling them, so a later request
    /// for the same name starts a fresh load.
    /// </summary>
    private Dictionary<string, AssetRequestInfo> assetRequests = new Dictionary<string, AssetRequestInfo>();
    /// <summary>
    /// Loading or loaded bundles keyed by bundle name (or by the name given to LoadResByAB); every
    /// asset in one bundle shares this entry, so the bundle is fetched once.
    /// </summary>
    private Dictionary<string, AssetRequestInfo> bundleRequests = new Dictionary<string, AssetRequestInfo>();
    /// <summary>
    /// Lock names passed to Unload; CheckLoadRequest matches bundle entries against them and then
    /// clears the set, but only when no asset load is pending.
    /// </summary>
    private HashSet<string> unloadRequests = new HashSet<string>();
    /// <summary>
    /// Bundles opened synchronously by LoadResImmediately, cached by file name until UnloadAllAsset
    /// unloads and clears them.
    /// </summary>
    private Dictionary<string, AssetBundle> m_BundleList = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// Creates a GameObject named after the type and adds the component on first use when none
    /// exists; Awake on that component then stores the same reference.
    /// </summary>
    public static CGResource instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new GameObject(typeof(CGResource).ToString()).AddComponent<CGResource>();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// Set true once startup copying finishes or is skipped, or when the base fonts have all
    /// reported back; LoadAsset and LoadResImmediately return without effect while it is false.
    /// </summary>
    public static bool initialized = false;
    private static bool loading = false;
    /// <summary>
    /// Cleared at the start of UpdateDataByUrl and by every error state, and set true when
    /// UpdateDataByUrl reaches its end.
    /// </summary>
    public static bool loaded = false;
    private static EState m_State = EState.Normal;

    /// <summary>
    /// Every assignment logs the new state. Assigning the same error twice raises its event twice,
    /// and Normal, Downloading and Downloaded only store and log.
    /// </summary>
    public static EState state
    {
        get
        {
            return m_State;
        }
        set
        {
            m_State = value;

            switch (m_State)
            {
                case EState.LoadCheckError:
                    loaded = false;
                    if (onLoadCheckError != null)
                    {
                        onLoadCheckError();
                    }
                    break;
                case EState.LoadDataError:
                    loaded = false;
                    if (onLoadDataError != null)
                    {
                        onLoadDataError();
                    }
                    break;
                case EState.SaveDataError:
                    loaded = false;
                    if (onSaveDataError != null)
                    {
                        onSaveDataError();
                    }
                    break;
            }
            UnityEngine.Debug.LogWarning("Resource State : " + m_State);

        }
    }

    /// <summary>
    /// Online data version taken from the version table; empty until the first successful check,
    /// after which rechecks compare against it.
    /// </summary>
    public static string resourceVersion
    {
        get; private set;
    }

    /// <summary>
    /// Folder prefix for the current data version, e.g. version "105" gives "105/", or just "/"
    /// before any check.
    /// </summary>
    public static string resourcePath
    {
        get
        {
            return resourceVersion + "/";
        }
    }

    /// <summary>
    /// With one file it forwards CompressManager's own progress. Otherwise it counts finished
    /// files: 10 files with 3 still queued give (10 - 3 - 1) / 10 = 0.6, the extra 1 being the file
    /// currently decompressing. Returns 0 when nothing is queued and no decompression is part way
    /// through.
    /// </summary>
    public static float decompressProgress
    {
        get
        {
            if (loadFileCount == 1) return CompressManager.decompressProgress;

            if (decCompressQuese.Count > 0 || (CompressManager.decompressProgress > 0 && CompressManager.decompressProgress < 1))
            {
                return (float)(loadFileCount - decCompressQuese.Count - 1) / loadFileCount;
            }
            return 0;
        }
    }

    /// <summary>
    /// Number of entries in the current download list, including entries that the regex filters
    /// later skip.
    /// </summary>
    public static int loadFileCount
    {
        get; private set;
    }

    /// <summary>
    /// Incremented for every list entry visited, before filtering, so it can pass the number
    /// actually downloaded.
    /// </summary>
    public static int loadFiles
    {
        get; private set;
    }

    /// <summary>
    /// Fraction of need_download_size received so far; reset to 0 at both the start and the end of
    /// UpdateDataByUrl.
    /// </summary>
    public static float loadProgress = 0;


    /// <summary>
    /// Files handled divided by list size; failed downloads count as handled too.
    /// </summary>
    public static float luaProgress
    {
        get; private set;
    }

    /// <summary>
    /// Sum of the size column over entries that need downloading, filled through the ref parameter
    /// of GetDiffList or GetResourceList; the KB, MB and GB copies are derived from it once per
    /// update.
    /// </summary>
    public static long need_download_size = 0;
    public static float need_download_sizeKB = 0;
    public static float need_download_sizeMB = 0;
    public static float need_download_sizeGB = 0;

    /// <summary>
    /// The KB, MB and GB figures below are refreshed by UPdateDownSize as bytes arrive.
    /// </summary>
    public static long download_size = 0;
    public static float download_sizeKB = 0;
    public static float download_sizeMB = 0;
    public static float download_sizeGB = 0;

    /// <summary>
    /// Confirmation handshake: UpdateDataByUrl sets it true and then waits each fixed step until
    /// other code sets it false, which lets the download begin.
    /// </summary>
    public static bool check_start_downloadBase = false;

    /// <summary>
    /// Fraction of InitialAssetList lines copied out of StreamingAssets; returns to 0 when copying
    /// ends.
    /// </summary>
    public static float decompressStreamAssetProgress
    {
        get; private set;
    }

    /// <summary>
    /// True while PrepareReload waits for bundleRequests to drain.
    /// </summary>
    public static bool IsReleasing
    {
        get; private set;
    }

    /// <summary>
    /// True when BasePackageList.txt exists in the local asset folder; CheckWasUpdate refreshes it,
    /// and it turns LoadFromStreamingAsset off.
    /// </summary>
    public static bool WasUpdated
    {
        get; private set;
    }

    /// <summary>
    /// 檢查時間
    /// </summary>
    const int cCheckDownLoadTimeDefault = 30;
    /// <summary>
    /// Seconds without new bytes after which a file download is treated as stalled and restarted.
    /// </summary>
    static int cCheckDownLoadTime = cCheckDownLoadTimeDefault;

    const int cdecCompressQueseCountDefault = 10;
    /// <summary>
    /// UpdateDataByUrl pauses downloading while the decompression queue holds this many entries; a
    /// value of 1 or less also makes every DeCompressUpdate call force a garbage collection.
    /// </summary>
    static int cdecCompressQueseCount = cdecCompressQueseCountDefault;

    /// <summary>
    /// 最大檢查檢查次數
    /// </summary>
    const int cCheckReDownLoadCountDefault = 3;
    /// <summary>
    /// Stalled attempts are retried; from this attempt index on, a stall becomes LoadDataError if
    /// the config enables EnableDownloadTimeOutBreak.
    /// </summary>
    static int cCheckReDownLoadCount = cCheckReDownLoadCountDefault;
    /// <summary>
    /// Downloaded responses waiting for decompression; each keeps its web request alive until
    /// DecompressStreammingBundle disposes it.
    /// </summary>
    private static Queue<DecCompressinfo> decCompressQuese = new Queue<DecCompressinfo>();
    /// <summary>
    /// True while one DecompressStreammingBundle runs; this flag keeps decompression strictly one
    /// file at a time.
    /// </summary>
    private static bool decompressCoroutine = false;

    /// <summary>
    /// Bundles are read from StreamingAssets only while no update has been applied and the config
    /// enables it.
    /// </summary>
    public static bool LoadFromStreamingAsset => !WasUpdated && CGConfig.Instance.EnableLoadFromStreaminAsset;

    /// <summary>
    /// Message of the last exception caught in DeCompressUpdate.
    /// </summary>
    public static string errorMsg = string.Empty;


    #region MonoBehaviour method
    void Awake()
    {
        m_Instance = this;
    }
    #endregion


    /// <summary>
    /// Converts a byte count to display units, e.g. 3,145,728 bytes gives 3072 KB, 3 MB and about
    /// 0.0029 GB.
    /// </summary>
    private static void UPdateDownSize(ulong aDownSize)
    {
        float tempDownSize = aDownSize;
        download_sizeKB = tempDownSize / 1024f;
        download_sizeMB = tempDownSize / 1024f / 1024f;
        download_sizeGB = tempDownSize / 1024f / 1024f / 1024f;
    }

    #region CrossPackage Update Relationship

    /// <summary>
    /// 設定下載超時閒置檢查間隔時間
    /// </summary>
    /// <param name="aValue"></param>
    public static void SetCheckDownLoadTime(int aValue)
    {
        // Takes effect for the next stall check, since UpdateDataByUrl reads the field each time
        // it sets a deadline.
        cCheckDownLoadTime = aValue;
    }

    /// <summary>
    /// 設定重新下載次數門檻
    /// </summary>
    /// <param name="aValue"></param>
    public static void SetReDownLoadCount(int aValue)
    {
        // Compared against the zero-based retry index, so a value of 3 aborts on the fourth
        // stalled attempt.
        cCheckReDownLoadCount = aValue;
    }

    public static void SetdecCompressQueseCount(int aValue)
    {
        // Read live by UpdateDataByUrl's back-pressure loop and by DeCompressUpdate.
        cdecCompressQueseCount = aValue;
    }

    public static int GetdecCompressQueseCount()
    {
        return cdecCompressQueseCount;
    }

    /// <summary>
    /// Current decompression backlog, 0 if the queue is missing.
    /// </summary>
    public static int GetDecQueseCount()
    {
        if (decCompressQuese != null)
        {
            return decCompressQuese.Count;
        }
        return 0;
    }
    #endregion


    /// <summary>
    /// Resets version, flags and state, then starts a check without Lua callbacks, so a successful
    /// check goes straight on to the config download.
    /// </summary>
    public static void Initialize()
    {
        state = EState.Normal;

        resourceVersion = string.Empty;
        loading = false;
        loaded = false;
        initialized = false;

        CheckVersion(null, null);
    }



    /// <summary>
    /// Runs the check as a coroutine on the singleton, so it stops if that GameObject is destroyed.
    /// </summary>
    [NoToLuaAttribute]
    public static void CheckVersion(LuaFunction luaCallback = null, LuaFunction luaLoginFunc = null)
    {
        instance.StartCoroutine(CheckVersionCoroutine(luaCallback, luaLoginFunc));
    }

    [NoToLuaAttribute]
    public static IEnumerator CheckVersionCoroutine(LuaFunction luaCallback, LuaFunction luaLoginFunc)
    {
        // The timestamp query from DateTime.Now.ToOADate makes each URL unique, so caches never
        // serve an old table.
        WWW www = new WWW("http://downloads.example/LBM" + "/" + EVersionForUrl.TW + "/ResourcePath_ANDROID.txt?" + DateTime.Now.ToOADate());

        UnityEngine.Debug.Log("Load " + www.url);

        while (!www.isDone)
        {
            yield return new WaitForFixedUpdate();
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            UnityEngine.Debug.LogError(www.error);
            www.Dispose();
            yield break;
        }

        // The table is a JSON array of rows pairing an executable version (ExeVer) with a data
        // version (DataVer).
        VersionData[] version = JsonConvert.DeserializeObject<VersionData[]>(www.text);

        www.Dispose();
        www = null;

        // Later rows overwrite earlier ones: two rows for the same ExeVer leave the second
        // DataVer.
        Dictionary<string, string> versionTable = new Dictionary<string, string>();
        for (int unitIndex = 0; unitIndex < version.Length; unitIndex++)
        {
            if (versionTable.ContainsKey(version[unitIndex].ExeVer) == false)
            {
                versionTable.Add(version[unitIndex].ExeVer, version[unitIndex].DataVer);
            }
            else
            {
                versionTable[version[unitIndex].ExeVer] = version[unitIndex].DataVer;
            }
        }

        string onlineResourceVersion;

        //替代方案，出現error跳離遊戲至App Store
        if (versionTable.TryGetValue("1.2.1", out onlineResourceVersion) == false)
        {
            // The store prompt is shown and the check ends without setting resourceVersion or
            // calling back, so startup stops here.
            yield return instance.StartCoroutine(CheckVersionCoroutine_Sub_OpenDownloadStore());
            yield break;
        }

        UnityEngine.Debug.LogWarning("Online Reosurce Version : " + onlineResourceVersion);

        // A version already set means this is a recheck: a different online version reports false
        // to the Lua callback and keeps the old value.
        if (!string.IsNullOrEmpty(resourceVersion))
        {
            UnityEngine.Debug.LogWarning("Current Reosurce Version : " + resourceVersion);

            if (!string.Equals(resourceVersion, onlineResourceVersion))
            {
                UnityEngine.Debug.LogError("ResourceVersion Error");

                if (luaCallback != null) luaCallback.Call(false, luaLoginFunc);

                yield break;
            }
        }

        // Reached on the first check or when the versions match.
        resourceVersion = onlineResourceVersion;

        if (luaCallback != null)
        {
            // The Lua callback receives true and the login function it was given.
            luaCallback.Call(true, luaLoginFunc);
        }
        else
        {
            UnityEngine.Debug.Log("Start Donwload Config");
            // DownloadText_Async adds build, version and platform folders, so config.txt is
            // fetched for the version just stored.
            DownloadText_Async("config.txt", true, true, OnConfigLoaded);
        }
    }

    /// <summary>
    /// Fetches a JSON list of Version/Url pairs and uses the last entry whose Version equals the TW
    /// name; on an error or no match the link stays a bare https scheme. It then shows the panel
    /// with localized texts and points its button at that link.
    /// </summary>
    private static IEnumerator CheckVersionCoroutine_Sub_OpenDownloadStore()
    {
        string tempUrl = "https://";
        WWW _www = new WWW("http://downloads.example/LBM" + "/" + EVersionForUrl.TW + "/DownloadUrl_ANDROID.txt?" + DateTime.Now.ToOADate());

        string versionForUrl = EVersionForUrl.TW.ToString();

        while (!_www.isDone)
        {
            yield return new WaitForFixedUpdate();
        }

        if (!string.IsNullOrEmpty(_www.error))
        {
            tempUrl = "https://";
        }
        else
        {
            List<DownloadUrlData> downloadUrls = JsonConvert.DeserializeObject<List<DownloadUrlData>>(_www.text);
            for(int i = 0; i < downloadUrls.Count; i++)
            {
                if(downloadUrls[i].Version == versionForUrl)
                {
                    tempUrl = downloadUrls[i].Url;
                }
            }
        }

        _www.Dispose();
        _www = null;

        instance.uiCGResource.SetActive(true);

        // Any of the three Chinese system languages gets the localized texts; every other language
        // gets the _EN variants.
        if (Application.systemLanguage == SystemLanguage.ChineseTraditional || Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            instance.text_Title.text = ConstString.Inst.ERRORTEXT_SYSTEM;
            instance.text_Content.text = ConstString.Inst.ERRORTEXT_DOWNLOAD;
            instance.text_Button.text = ConstString.Inst.ERRORTEXT_BUTTON;
        }
        else
        {
            instance.text_Title.text = ConstString.Inst.ERRORTEXT_SYSTEM_EN;
            instance.text_Content.text = ConstString.Inst.ERRORTEXT_DOWNLOAD_EN;
            instance.text_Button.text = ConstString.Inst.ERRORTEXT_BUTTON_EN;
        }

        // Clearing first keeps repeated prompts from stacking several click handlers.
        instance.event_Check.ClearListener();
        instance.event_Check.SetListener(UnityEngine.EventSystems.EventTriggerType.PointerClick, (UIEvent uiEvent) => {
            // The lambda captures tempUrl, so the link chosen above is the one opened on every
            // click.
            Application.OpenURL(tempUrl);
        });
        yield break;
    }

    /// <summary>
    /// Receives the config text downloaded after the version check. CheckWasUpdate runs first so
    /// LoadFromStreamingAsset reflects the local files before the config is read.
    /// </summary>
    private static void OnConfigLoaded(string configText)
    {
        CheckWasUpdate();

        CGConfig.Instance.Deserilize(configText);

        if (CGConfig.Instance.CopyResourceFromStreamingAsset == true)
        {
            // Startup then waits for the copy coroutine, which sets initialized itself on every
            // exit path.
            initialized = false;

            Coroutines.Start(instance.DecompressStreammingAssetBundle());
        }
        else
        {
            initialized = true;
        }
    }


    /// <summary>
    /// Presence of BasePackageList.txt in the local asset folder is the marker that an update has
    /// been applied.
    /// </summary>
    private static void CheckWasUpdate()
    {
        var path = RMSGlobal.GetAssetPath("BasePackageList.txt", true);
        WasUpdated = File.Exists(path);
    }

    #region Load

    void FixedUpdate()
    {
        // Requests are processed at the fixed timestep rate, not once per rendered frame.
        CheckLoadRequest();
    }

    /// <summary>
    /// Advances each pending asset request through New, Loading and Loaded, calling handlers and
    /// removing finished entries. Only when no asset load is pending does it unload bundles whose
    /// lock name is null or was passed to Unload.
    /// </summary>
    void CheckLoadRequest()
    {
        if (assetRequests.Count > 0)
        {
            // Keys are copied first because coroutines and handlers started below can add or
            // remove entries during the loop.
            string[] keys = new string[assetRequests.Count];
            assetRequests.Keys.CopyTo(keys, 0);

            for (int i = 0; i < keys.Length; ++i)
            {
                AssetRequestInfo info;

                if (!assetRequests.TryGetValue(keys[i], out info))
                {
                    continue;
                }

                switch (info.state)
                {
                    case ELoadState.New:
                        {
                            // Marking Loading before starting the coroutine keeps the next tick
                            // from starting a second load for the same name.
                            info.state = ELoadState.Loading;
                            Coroutines.Start(DoLoadAsset(keys[i], info.lockName, false));
                        }
                        break;
                    case ELoadState.Loading:
                        break;
                    case ELoadState.Loaded:
                        {
                            // Handlers run only when a resource and a handler list exist or the
                            // load is flagged done; otherwise the request is dropped without
                            // calling anyone.
                            if ((info.resource != null && info.handlers != null) || info.bAssetLoaded)
                            {
                                foreach (AssetRequestHandler requestHandler in info.handlers)
                                {
                                    //Call LoadResource Handler 
                                    try
                                    {
                                        // C# delegates and Lua functions receive the same
                                        // arguments: key, resource and the args stored with that
                                        // handler.
                                        if (requestHandler.handler is CGResourceLoadCallback)
                                        {
                                            ((CGResourceLoadCallback)requestHandler.handler)(keys[i], info.resource, requestHandler.args);
                                        }
                                        else if (requestHandler.handler is LuaFunction)
                                        {
                                            ((LuaFunction)requestHandler.handler).Call(keys[i], info.resource, requestHandler.args);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Each handler has its own try, so one failing handler is
                                        // logged by method or Lua name and the rest still run.
                                        string name = string.Empty;

                                        if (requestHandler.handler is CGResourceLoadCallback)
                                        {
                                            name = ((CGResourceLoadCallback)requestHandler.handler).Method.Name;
                                        }
                                        else if (requestHandler.handler is LuaFunction)
                                        {
                                            name = ((LuaFunction)requestHandler.handler).name;
                                        }
                                        Debug.LogError(string.Format("Load \"{0}\" Fail !! Callback Name:{1}, Exception : {2}", keys[i], name, e.Message));
                                    }
                                }
                            }

                            // Removal happens whether or not handlers ran, so every Loaded request
                            // lives for exactly one tick after completion.
                            assetRequests.Remove(keys[i]);
                        }
                        break;
                }
            }
        }

        // Bundles are released only while no asset load is pending, so a bundle is not unloaded
        // under an asset still being read from it.
        if (assetRequests.Count == 0 && bundleRequests.Count > 0)
        {
            string[] keys = new string[bundleRequests.Count];
            bundleRequests.Keys.CopyTo(keys, 0);

            for (int i = 0; i < keys.Length; ++i)
            {
                if (bundleRequests[keys[i]].lockName == null || unloadRequests.Contains(bundleRequests[keys[i]].lockName))
                {
                    if (bundleRequests[keys[i]].assetBundle)
                    {
                        // Unload(false) frees the bundle but keeps objects already loaded from it
                        // alive.
                        bundleRequests[keys[i]].assetBundle.Unload(false);
                    }

                    bundleRequests.Remove(keys[i]);
                }
            }

            // Lock names that matched no bundle are dropped too, so an Unload issued before its
            // bundle is registered has no later effect.
            unloadRequests.Clear();
        }
    }

    /// <summary>
    /// Names of base font assets still awaited; LoadBaseDataCallBack removes each one as it
    /// reports.
    /// </summary>
    static List<string> m_loadList = new List<string>();
    /// <summary>
    /// Queues the three base fonts, each using its own name as lock name.
    /// </summary>
    void LoadBaseData()
    {
        m_loadList.Add("font_common");
        LoadRes("font_common", "font_common", LoadBaseDataCallBack);

        m_loadList.Add("font_title");
        LoadRes("font_title", "font_title", LoadBaseDataCallBack);

        m_loadList.Add("font_time");
        LoadRes("font_time", "font_time", LoadBaseDataCallBack);
    }
    /// <summary>
    /// Fires once per font whether or not the asset loaded; when the last one reports, initialized
    /// becomes true.
    /// </summary>
    void LoadBaseDataCallBack(string assetName, UnityEngine.Object asset, params object[] parameters)
    {
        m_loadList.Remove(assetName);
        if (m_loadList.Count == 0)
        {
            initialized = true;
        }
    }

    /// <summary>
    /// Only records the request; the bundle is released on a later FixedUpdate, and repeated calls
    /// with the same name are ignored.
    /// </summary>
    public static void Unload(string lockName)
    {
        if (!instance.unloadRequests.Contains(lockName))
        {
            instance.unloadRequests.Add(lockName);
        }
    }

    /// <summary>
    /// Entry point callable from Lua; the update runs as a coroutine and the callback fires when it
    /// ends.
    /// </summary>
    public static void DownLoadUpdateUrl(string aPathDir, string aFileUrl, bool bDepress, bool bAsk, string[] regexFilters, string aSubPath, LuaFunction callback, params object[] args)
    {
        Coroutines.Start(instance.DownloadFile(aPathDir, aFileUrl, bDepress, bAsk, regexFilters, aSubPath, callback, args));
    }

    /// <summary>
    /// Waits for UpdateDataByUrl to end and then calls the Lua callback with args; an early exit
    /// from the update, such as a failed list download, also reaches the callback.
    /// </summary>
    IEnumerator DownloadFile(string aPathDir, string aFileUrl, bool bDepress, bool bAsk, string[] regexFilters, string aSubPath, LuaFunction callback, params object[] args)
    {
        Debug.Log(string.Format("DownloadFile Path:{0} File:{1} Start.", aPathDir, aFileUrl));
        yield return Coroutines.Start(UpdateDataByUrl(null, aPathDir, aFileUrl, bDepress, bAsk, regexFilters, aSubPath)).coroutine;
        Debug.Log(string.Format("DownloadFile Path:{0} File:{1} Done.", aPathDir, aFileUrl));

        if (callback != null)
        {
            callback.Call<object[]>(args);
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// 初始化資源 ( ex: ResourceList.txt )
    /// </summary>
    public static void loadSourceList()
    {
        string aSourceList = "ResourceList.txt";

        // GetAssetPath may point into StreamingAssets, so ReadText is told not to resolve the path
        // again.
        string md5file = CGResource.GetAssetPath(aSourceList);
        Debug.Log("DownloadSourceList file:" + md5file);

        instance.bundleContainer = JsonConvert.DeserializeObject<BundleContainer>(ReadText(md5file, false));

        instance.LoadBaseData();
        instance.LoadAllAssetsList();
    }

    /// <summary>
    /// 初始化所有主程式的asset name List
    /// </summary>
    void LoadAllAssetsList()
    {
        UnityEngine.Debug.LogWarning("DoLoadAllAssets");

        assets.Clear();

        var en = bundleContainer.bundles.Values.GetEnumerator();
        while (en.MoveNext())
        {
            var bundleInfo = en.Current;

            for (int i = 0; i < bundleInfo.assets.Count; i++)
            {
                // E.g. "Assets/UI/Icon.png": the "/" step keeps "Icon.png", the "." step drops the
                // extension, giving "Icon".
                string name = GetSubString(GetSubString(bundleInfo.assets[i], "/", 1), ".", -1);

                // Entries whose short name ends in Thumbs are left out of the index.
                if (name.EndsWith("Thumbs")) continue;

                if (!assets.ContainsKey(name))
                {
                    assets.Add(name, bundleInfo);
                }
                else
                {
                    UnityEngine.Debug.LogError("Asset Duplicate !! " + bundleInfo.assets[i] + "/" + name);
                }
            }
        }

        UnityEngine.Debug.LogWarning("LoadAllAssetsList Do Over !!");
    }

    /// <summary>
    /// Resets the lock name of every pending bundle and asset request to an empty string, clears
    /// unload requests, unloads bundles opened by LoadResImmediately, then frees unused resources.
    /// Does nothing if the singleton has been destroyed.
    /// </summary>
    public static void UnloadAllAsset()
    {
        if (!instance)
        {
            return;
        }

        var values = instance.bundleRequests.Values.ToArray();

        for (int i = 0; i < values.Length; ++i)
        {
            if (values[i] != null)
            {
                values[i].ResetLockName(string.Empty);
            }
        }

        values = instance.assetRequests.Values.ToArray();
        for (int i = 0; i < values.Length; ++i)
        {
            if (values[i] != null)
            {
                values[i].ResetLockName(string.Empty);
            }
        }

        instance.unloadRequests.Clear();

        // Unload(false) releases the bundle files while keeping objects already loaded from them.
        foreach (var bundle in instance.m_BundleList.Values)
            bundle.Unload(false);

        instance.m_BundleList.Clear();

        UnLoadRes();
    }


    /// <summary>
    /// Clearing initialized first makes new LoadRes and LoadResImmediately calls return at once
    /// while bundles drain.
    /// </summary>
    public static void PrepareReload()
    {
        initialized = false;

        UnloadAllAsset();

        Coroutines.Start(instance.PrepareReload_WaittingUnload());
    }

    /// <summary>
    /// Holds IsReleasing true, checking once per frame, until CheckLoadRequest has removed every
    /// bundle request.
    /// </summary>
    private IEnumerator PrepareReload_WaittingUnload()
    {
        IsReleasing = true;
        while (bundleRequests.Count > 0)
        {
            yield return null;
        }
        IsReleasing = false;
    }


    #endregion

    #region Update
    /// <summary>
    /// Downloads the list at aUrl + aFileName (plus an optional sub list), diffs it against the
    /// local record file of the same name, applies regex filters, waits for confirmation if bAsk,
    /// then downloads each changed file with stall detection. Files are written directly or queued
    /// for decompression, and each success is appended to the record, so an interrupted update
    /// resumes with only the missing files.
    /// </summary>
    public static IEnumerator UpdateDataByUrl(Action callback, string aUrl, string aFileName, bool bDecCompress = false, bool bAsk = true, string[] regexFilters = null, string aSubPath = null)
    {
        loaded = false;
        loadProgress = 0;
        loadFileCount = 0;
        loadFiles = 0;

        float time = Time.realtimeSinceStartup;
        string subtext = string.Empty;

        string aDownUrl = GetUrlPath(aUrl + aFileName);
        UnityWebRequest awww = UnityWebRequest.Get(aDownUrl);

        Debug.Log("Load " + awww.url);

        yield return awww.SendWebRequest();

        if (!string.IsNullOrEmpty(awww.error))
        {
            Debug.LogError(awww.url + " : " + awww.error);
            yield break;
        }

        string text = awww.downloadHandler.text;
        var luaScripts = text.Split('\n');

        awww.Dispose();
        awww = null;

        // A sub list that fails to download only warns; subtext stays empty and the master list
        // alone is used.
        if (aSubPath != null)
        {
            aDownUrl = GetUrlPath(aUrl + aSubPath + aFileName);
            awww = UnityWebRequest.Get(aDownUrl);

            Debug.Log("Load " + awww.url);

            yield return awww.SendWebRequest();

            if (!string.IsNullOrEmpty(awww.error))
            {
                Debug.LogWarning(awww.url + " : " + awww.error);
            }
            else
            {
                subtext = awww.downloadHandler.text;
            }

            awww.Dispose();
            awww = null;
        }

        var aLocalTxt = aFileName;
        var aFileInfo = string.Empty;
        var path = RMSGlobal.GetAssetPath(aFileName, true).Trim();

        var loadList = new Dictionary<string, ResourceInfo>();
        // With a sub path, master and sub lists are merged before the diff; without one, the
        // master list is diffed alone.
        if (aSubPath != null)
        {
            var curtext = CGResource.ReadText(aLocalTxt, true);
            loadList = GetResourceList(text, subtext, curtext, ref need_download_size, aLocalTxt);
        }
        else
        {
            loadList = GetDownList(text, aLocalTxt, ref need_download_size);
        }

        // Patterns that fail to compile are logged and skipped; if none compile, every file passes
        // the filter below.
        var filterList = new List<Regex>();
        if (regexFilters != null)
        {
            for (int i = 0; i < regexFilters.Length; i++)
            {
                try
                {
                    Regex regex = new Regex(regexFilters[i]);
                    filterList.Add(regex);
                }
                catch
                {
                    Debug.Log("Regex Filter Error : " + regexFilters[i]);
                }
            }
        }

        // Downloading runs only when the summed size column is positive; otherwise the method goes
        // straight to the finishing steps.
        if (need_download_size > 0)
        {
            var aNeedDSize = (float)need_download_size;
            var aDSize = 0f;

            need_download_sizeKB = aNeedDSize / 1024f;
            need_download_sizeMB = aNeedDSize / 1024f / 1024f;
            need_download_sizeGB = aNeedDSize / 1024f / 1024f / 1024f;

            download_size = 0;

            if (bAsk)
            {
                check_start_downloadBase = true;
                while (check_start_downloadBase)
                {
                    yield return new WaitForFixedUpdate();
                }
            }

            // Counts all list entries, including any the filters will skip.
            loadFileCount = loadList.Count;

            var loadCount = 0.0f;
            string localPath = string.Empty;
            string localDirPath = string.Empty;

            ulong aDownSize = 0;
            ulong aReadSize = 0;
            ulong aNewReadSize = 0;
            double aCheckTime = 0;

            foreach (var aLoadItem in loadList)
            {
                aReadSize = 0;
                loadFiles++;

                // Fields are name, hash and an optional byte size.
                var keyValue = aLoadItem.Value.info.Split('|');

                // A file is kept if any pattern matches its list name.
                if (filterList.Count > 0 && !filterList.Any(filter => filter.IsMatch(aLoadItem.Key)))
                {
                    continue;
                }

                localPath = RMSGlobal.GetAssetPath(aLoadItem.Key, bDecCompress).Trim();

                // Entries whose resolved path lands outside the asset root, e.g. a name containing
                // "../", are logged and skipped.
                if (!IsPathInsideFolder(RMSGlobal.GetAssetPath(string.Empty, bDecCompress).Trim(), localPath))
                {
                    Debug.LogError("Invalid resource path : " + aLoadItem.Key);
                    continue;
                }

                localDirPath = Path.GetDirectoryName(localPath);

                if (!Directory.Exists(localDirPath))
                {
                    Directory.CreateDirectory(localDirPath);
                }

                var fileUrl = "";

                // Sub entries come from the sub path folder; all others come from the base URL.
                if (!aLoadItem.Value.isSub)
                {
                    fileUrl = CGResource.GetUrlPath(aUrl + aLoadItem.Key);
                }
                else
                {
                    fileUrl = CGResource.GetUrlPath(aUrl + aSubPath + aLoadItem.Key);
                }

                UnityWebRequest www = UnityWebRequest.Get(fileUrl + "?" + DateTime.Now.ToOADate());

                var sw = new Stopwatch();

                // Up to 100 attempts per file. Each attempt sends the request and polls it every
                // fixed step while updating progress.
                for (int i = 0; i < 100; ++i)
                {
                    Debug.Log("Load " + www.url);
                    www.SendWebRequest();

                    sw.Reset();
                    sw.Start();

                    // The stall deadline is cCheckDownLoadTime seconds from the start of the
                    // attempt.
                    aCheckTime = sw.Elapsed.TotalSeconds + cCheckDownLoadTime;

                    while (www.isDone == false)
                    {
                        aNewReadSize = www.downloadedBytes;

                        aDSize = aDownSize + aNewReadSize;
                        loadProgress = aDSize / need_download_size;

                        UPdateDownSize(aDownSize + aNewReadSize);

                        // At the deadline, new bytes since the last check push the deadline
                        // forward. No new bytes dispose the request and either set LoadDataError
                        // and abort the whole update (retry index at least cCheckReDownLoadCount
                        // with the break enabled) or start a fresh request and retry.
                        if (sw.Elapsed.TotalSeconds > aCheckTime)
                        {
                            if (aReadSize < aNewReadSize)
                            {
                                aCheckTime = sw.Elapsed.TotalSeconds + cCheckDownLoadTime;
                                aReadSize = aNewReadSize;
                            }
                            else
                            {
                                Debug.LogErrorFormat("Time Out, File ReLoad: {0}" + www.url, sw.ToString());
                                sw.Stop();

                                www.Dispose();
                                www = null;

                                if (i >= cCheckReDownLoadCount && CGConfig.Instance.EnableDownloadTimeOutBreak)
                                {
                                    state = EState.LoadDataError;
                                    yield break;
                                }
                                else
                                {
                                    www = UnityWebRequest.Get(fileUrl + "?" + DateTime.Now.ToOADate());
                                    break;
                                }
                            }
                        }
                        else
                        {
                            yield return new WaitForFixedUpdate();
                        }
                    }

                    // A finished request ends the retry loop; after a restart www is a new unsent
                    // request, so the loop sends it.
                    if (www != null && www.isDone)
                        break;
                }

                // Counted before the result is checked, so failed files still advance luaProgress.
                loadCount++;
                luaProgress = loadCount / loadList.Count;

                // Builds the record line, e.g. "ui/a.ab|9f3|2048\n" when a size is present, or
                // "ui/a.ab|9f3\n" without one.
                aFileInfo = aLoadItem.Key + "|" + keyValue[1] + (keyValue.Length >= 3 ? "|" + keyValue[2] : "") + '\n';
                // A failed file sets LoadDataError but the loop continues with the rest; its line
                // is not recorded, so the next update retries it.
                if (www.isNetworkError || www.isHttpError)
                {
                    Debug.LogError(www.url + " : " + www.error);
                    state = EState.LoadDataError;
                    www.Dispose();
                }
                else
                {
                    aDownSize += www.downloadedBytes;
                    loadProgress = (float)aDownSize / need_download_size;
                    UPdateDownSize(aDownSize);

                    // The queued entry owns the web request from here on;
                    // DecompressStreammingBundle reads its data and disposes it.
                    if (bDecCompress)
                    {
                        DecCompressinfo aDecCominfo = new DecCompressinfo(www, aLocalTxt, aFileInfo);

                        decCompressQuese.Enqueue(aDecCominfo);

                        DeCompressUpdate();

                        // Back-pressure: downloading waits while the queue holds
                        // cdecCompressQueseCount or more entries.
                        while (decCompressQuese.Count >= cdecCompressQueseCount)
                        {
                            yield return new WaitForFixedUpdate();
                        }

                        yield return null;
                    }
                    else
                    {
                        // The record line is appended only after the bytes are written, so the
                        // record lists only files fully saved.
                        File.WriteAllBytes(localPath, www.downloadHandler.data);
                        AppendText(aLocalTxt, aFileInfo);

                        www.Dispose();
                        www = null;
                    }


                }
            }
        }


        loadProgress = 0;

        yield return null;

        // DeCompressUpdate returns true while a file is decompressing or another was just started,
        // so this waits until the queue and the last job are done.
        while (DeCompressUpdate())
        {
            yield return new WaitForFixedUpdate();
        }
        loaded = true;
        check_start_downloadBase = false;

        UnityEngine.Debug.LogWarning("Update " + aUrl + aFileName + " Done !! Time = " + (Time.realtimeSinceStartup - time).ToString());

        if (callback != null)
        {
            callback();
        }

        // CheckWasUpdate refreshes WasUpdated, so LoadFromStreamingAsset turns off once
        // BasePackageList.txt exists.
        System.GC.Collect();
        CheckWasUpdate();
    }
    #endregion

    /// <summary>
    /// Starts a merge of remote bundle entries into the catalogue; only bundles matched by the
    /// filters are taken.
    /// </summary>
    public static void UpdateResourceList(string aUrl, string[] regexFilters, System.Action callback)
    {
        Debug.Log(string.Format("UpdateResourceList Path:{0}", aUrl));
        Coroutines.Start(DoUpdateResourceList(aUrl, regexFilters, callback));
    }

    /// <summary>
    /// 將新的Bundle資訊合併進來，用以動態下載AssetBundle
    /// </summary>
    /// <param name="aUrl"></param>
    /// <param name="regexFilters"></param>
    /// <param name="callback"></param>
    /// <returns></returns>
    static IEnumerator DoUpdateResourceList(string aUrl, string[] regexFilters, System.Action callback)
    {
        if (regexFilters == null)
        {
            if (callback != null)
            {
                callback();
            }

            yield break;
        }

        var filterList = new List<Regex>();
        if (regexFilters != null)
        {
            for (int i = 0; i < regexFilters.Length; i++)
            {
                try
                {
                    var regex = new Regex(regexFilters[i]);
                    filterList.Add(regex);
                }
                catch
                {
                    Debug.Log("Regex Filter Error : " + regexFilters[i]);
                }
            }
        }

        if (filterList.Count == 0)
        {
            if (callback != null)
            {
                callback();
            }

            yield break;
        }

        string aSourceListpath = "ResourceList.txt";
        string aDownUrl = GetUrlPath(aUrl + aSourceListpath);
        UnityWebRequest awww = UnityWebRequest.Get(aDownUrl);

        Debug.Log("Load " + awww.url);
        yield return awww.SendWebRequest();


        if (!string.IsNullOrEmpty(awww.error))
        {
            Debug.LogError(awww.url + " : " + awww.error);
            if (callback != null)
            {
                callback();
            }

            yield break;
        }

        if (awww.downloadHandler == null)
        {
            if (callback != null)
            {
                callback();
            }

            yield break;
        }


        var downloadBundleContainer = JsonConvert.DeserializeObject<BundleContainer>(awww.downloadHandler.text);

        foreach (var bundleInfo in downloadBundleContainer.bundles.Values)
        {
            // Matching the bundle path first lets the asset loop below end early once any asset
            // also matches.
            var isMatch = filterList.Any(filter => filter.IsMatch(bundleInfo.path));

            foreach (string assetpath in bundleInfo.assets)
            {
                var assetName = GetSubString(GetSubString(assetpath, "/", 1), ".", -1);

                if (filterList.Any(filter => filter.IsMatch(assetName)))
                {
                    isMatch = true;
                    break;
                }
            }

            if (!isMatch)
            {
                continue;
            }

            Debug.LogWarning(bundleInfo.name);

            // Replaces any catalogue entry with this bundle name, so later DoLoadAsset calls see
            // the downloaded paths and dependencies.
            instance.bundleContainer.bundles[bundleInfo.name] = bundleInfo;

            for (int i = 0; i < bundleInfo.assets.Count; i++)
            {
                string name = GetSubString(GetSubString(bundleInfo.assets[i], "/", 1), ".", -1);

                // Names ending in Thumbs are skipped, as in LoadAllAssetsList.
                if (name.EndsWith("Thumbs")) continue;

                if (!instance.assets.ContainsKey(name))
                {
                    instance.assets.Add(name, bundleInfo);
                }
            }
        }

        if (callback != null)
        {
            callback();
        }

    }



    #region Resource

    /// <summary>
    /// 初始化與檢查下載清單
    /// </summary>
    /// <param name="aTargetList"></param>
    /// <param name="aLocalPath"></param>
    /// <param name="bReWriteLocal"></param>
    /// <returns></returns>
    public static Dictionary<string, ResourceInfo> GetDownList(string aTargetList, string aLocalPath, ref long adownSize, bool bReWriteLocal = true)
    {
        adownSize = 0;
        var aSrcList = CGResource.ReadText(aLocalPath, true);

        return GetDiffList(aSrcList, aTargetList, ref adownSize, aLocalPath);
    }

    /// <summary>
    /// Returns target entries whose hash differs from the local one or that are missing locally,
    /// summing their sizes into adownSize. With aLocalFile set, that file is deleted and rewritten
    /// with only the unchanged entries. E.g. local "a|1", target "a|1|10" and "b|2|20": result {b},
    /// size 20, record now "a|1".
    /// </summary>
    public static Dictionary<string, ResourceInfo> GetDiffList(string aSrcList, string aTargetList, ref long adownSize, string aLocalFile = "")
    {
        adownSize = 0;
        Dictionary<string, ResourceInfo> aDownLoadList = new Dictionary<string, ResourceInfo>();
        bool bWriteFile = false;

        if (!string.IsNullOrEmpty(aLocalFile))
        {
            bWriteFile = true;
        }

        Dictionary<string, string> lSrcMd5List = new Dictionary<string, string>();
        // Local lines are "name|hash"; blank lines are skipped and a repeated name keeps its first
        // hash.
        string[] srcArray = aSrcList.Split('\n');
        for (int srcIndex = 0; srcIndex < srcArray.Length; srcIndex++)
        {
            if (string.IsNullOrEmpty(srcArray[srcIndex]))
            {
                continue;
            }

            string[] keyValue = srcArray[srcIndex].Split('|');
            if (lSrcMd5List.ContainsKey(keyValue[0]))
            {
                Debug.LogError("List Item Repeat!! item:" + keyValue[0]);
            }
            else
            {
                lSrcMd5List.Add(keyValue[0].Trim(), keyValue[1].Trim());
            }
        }

        StreamWriter sw = null;
        try
        {
            string aFileInfo = string.Empty; //檔案資訊
            string localFile = RMSGlobal.GetAssetPath(aLocalFile, true).Trim();

            if (bWriteFile)
            {
                if (File.Exists(localFile))
                {
                    File.Delete(localFile);
                }

                if (bWriteFile)
                {
                    sw = new StreamWriter(localFile);
                }
            }

            string[] aListArray = aTargetList.Split('\n');
            for (int trIndex = 0; trIndex < aListArray.Length; trIndex++)
            {
                if (string.IsNullOrEmpty(aListArray[trIndex].Trim()))
                {
                    continue;
                }

                string[] keyValue = aListArray[trIndex].Split('|');

                // An unchanged file is written back to the record and not downloaded.
                if (lSrcMd5List.ContainsKey(keyValue[0]) && string.Compare(lSrcMd5List[keyValue[0]], keyValue[1].Trim()) == 0)
                {
                    if (bWriteFile)
                    {
                        aFileInfo = string.Format("{0}|{1}", keyValue[0], keyValue[1]);
                        sw.WriteLine(aFileInfo);
                    }
                    continue;
                }

                if (keyValue.Length >= 3 && !string.IsNullOrEmpty(keyValue[2]))
                {
                    // The size column is parsed as int, so each entry's size must fit in 32 bits
                    // even though the total is a long.
                    adownSize += int.Parse(keyValue[2]);
                }

                var tempResourceInfo = new ResourceInfo();
                tempResourceInfo.info = aListArray[trIndex];
                tempResourceInfo.isSub = false;
                // A name repeated in the target list throws here; the catch below logs it and
                // returns the entries gathered so far.
                aDownLoadList.Add(keyValue[0].Trim(), tempResourceInfo);
            }

            if (bWriteFile)
            {
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }
        catch (Exception msg)
        {
            Debug.LogError(string.Format("GetDownList File:{0} Fail !! Exception : {1}", aLocalFile, msg.Message));
            // Closing the writer on failure flushes the record lines already written.
            if (sw != null)
            {
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }

        return aDownLoadList;
    }

    /// <summary>
    /// Merges the master and sub lists, then diffs the merge against the local record the same way
    /// GetDiffList does. A sub entry with a different hash replaces the master entry and is marked
    /// isSub, and sub-only entries are added as sub. E.g. master "a|1" and sub "a|2" fetch a with
    /// hash 2 from the sub path.
    /// </summary>
    public static Dictionary<string, ResourceInfo> GetResourceList(string aMasterList, string aSubList, string aSrcList, ref long adownSize, string aLocalFile = "")
    {
        adownSize = 0;
        var aDownLoadList = new Dictionary<string, ResourceInfo>();
        var aMerregeList = new Dictionary<string, ResourceInfo>();

        var mLines = aMasterList.Split('\n');
        for (int i = 0; i < mLines.Length; i++)
        {
            if (string.IsNullOrEmpty(mLines[i])) continue;

            var mLine = mLines[i].Split('|');

            if (aMerregeList.ContainsKey(mLine[0]))
            {
                Debug.LogError("List Item Repeat!! item:" + mLine[0]);
            }
            else
            {
                var tempResourceInfo = new ResourceInfo();
                tempResourceInfo.info = mLines[i];
                tempResourceInfo.isSub = false;
                aMerregeList.Add(mLine[0].Trim(), tempResourceInfo);
            }
        }

        var sLines = aSubList.Split('\n');
        for (int i = 0; i < sLines.Length; i++)
        {
            if (string.IsNullOrEmpty(sLines[i])) continue;
            var sLine = sLines[i].Split('|');

            if (aMerregeList.ContainsKey(sLine[0]))
            {
                var keyValue = aMerregeList[sLine[0]].info.Split('|');

                // Same hash in both lists keeps the master entry, so the file is fetched from the
                // base URL.
                if (string.Compare(keyValue[1].Trim(), sLine[1].Trim()) != 0)
                {
                    aMerregeList[sLine[0]].info = sLines[i];
                    aMerregeList[sLine[0]].isSub = true;
                }

            }
            else
            {
                var tempResourceInfo = new ResourceInfo();
                tempResourceInfo.info = sLines[i];
                tempResourceInfo.isSub = true;
                aMerregeList.Add(sLine[0].Trim(), tempResourceInfo);
            }
        }

        bool bWriteFile = false;

        if (!string.IsNullOrEmpty(aLocalFile))
        {
            bWriteFile = true;
        }

        var srcMd5List = new Dictionary<string, string>();
        var srcArray = aSrcList.Split('\n');
        for (int srcIndex = 0; srcIndex < srcArray.Length; srcIndex++)
        {
            if (string.IsNullOrEmpty(srcArray[srcIndex])) continue;
            var keyValue = srcArray[srcIndex].Split('|');

            if (srcMd5List.ContainsKey(keyValue[0]))
            {
                Debug.LogError("List Item Repeat!! item:" + keyValue[0]);
            }
            else
            {
                srcMd5List.Add(keyValue[0].Trim(), keyValue[1].Trim());
            }
        }

        StreamWriter sw = null;
        try
        {
            string aFileInfo = string.Empty; //檔案資訊
            string localFile = RMSGlobal.GetAssetPath(aLocalFile, true).Trim();

            if (bWriteFile)
            {
                if (File.Exists(localFile))
                {
                    File.Delete(localFile);
                }

                if (bWriteFile)
                {
                    sw = new StreamWriter(localFile);
                }
            }

            // Iteration follows the merge order: master entries first, then sub-only ones.
            foreach (var aMergeItem in aMerregeList)
            {
                if (string.IsNullOrEmpty(aMergeItem.Value.info.Trim())) continue;

                var keyValue = aMergeItem.Value.info.Split('|');

                if (srcMd5List.ContainsKey(keyValue[0]) && string.Compare(srcMd5List[keyValue[0]], keyValue[1].Trim()) == 0)
                {
                    if (bWriteFile)
                    {
                        aFileInfo = string.Format("{0}|{1}", keyValue[0], keyValue[1]);
                        sw.WriteLine(aFileInfo);
                    }
                }
                else
                {
                    if (keyValue.Length >= 3 && !string.IsNullOrEmpty(keyValue[2]))
                    {
                        adownSize += int.Parse(keyValue[2]);
                    }
                    aDownLoadList.Add(keyValue[0].Trim(), aMergeItem.Value);
                }
            }

            if (bWriteFile)
            {
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }
        catch (Exception msg)
        {
            Debug.LogError(string.Format("GetResourceList File:{0} Fail !! Exception : {1}", aLocalFile, msg.Message));
            if (sw != null)
            {
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }

        return aDownLoadList;
    }
    #endregion

    #region DeCompress
    /// <summary>
    /// Starts the next queued decompression when none is running. Returns true while a job is
    /// running or was just started, and false when the queue is empty or an exception occurs.
    /// </summary>
    private static bool DeCompressUpdate()
    {
        string md5txt = string.Empty;

        try
        {
            if (cdecCompressQueseCount <= 1)
                System.GC.Collect();

            // The busy flag keeps a second job from starting; the running job calls back here when
            // it ends.
            if (decompressCoroutine == true) return true;

            if (decCompressQuese.Count > 0)
            {
                decompressCoroutine = true;

                DecCompressinfo aDecCominfo = decCompressQuese.Dequeue();

                md5txt = aDecCominfo.md5txt;
                Coroutines.Start(DecompressStreammingBundle(aDecCominfo));

                return true;
            }
        }
        catch (Exception aEx)
        {
            errorMsg = aEx.Message;
            Debug.LogErrorFormat("DeCompressUpdate fail {0}", md5txt);
            return false;
        }

        return false;
    }

    /// <summary>
    /// Decompresses one downloaded file through CompressManager and appends its record line only on
    /// success; an error sets LoadDataError. It then disposes the request, clears the busy flag and
    /// starts the next queued file.
    /// </summary>
    static IEnumerator DecompressStreammingBundle(DecCompressinfo decCominfo)
    {
        Coroutines.CoroutineInfo unpack = Coroutines.Start(CompressManager.DataReadAndDecompress(decCominfo.handler.downloadHandler.data, null));
        yield return unpack.coroutine;

        if (string.IsNullOrEmpty(unpack.errorMessage))
        {
            AppendText(decCominfo.writefile, decCominfo.md5txt);
        }
        else
        {
            state = EState.LoadDataError;
        }

        decCominfo.handler.Dispose();
        decCominfo.handler = null;
        decompressCoroutine = false;
        DeCompressUpdate();

        yield return null;
    }
    #endregion

    #region Load Data

    public static UnityEngine.Object ResourcesLoad(string path)
    {
        // Returns an instantiated copy of the Resources asset, not the loaded original, or null if
        // the path has none.
        var tmp = Resources.Load(path);
        if (tmp != null)
            return UnityEngine.Object.Instantiate(tmp);

        return null;
    }
    public static void ResourcesLoadData(string path, LuaFunction callback)
    {
        // Loads synchronously from Resources; the callback is wrapped alone, so LoadDataCallback
        // hands Lua a raw BinaryReader.
        TextAsset tmp = Resources.Load<TextAsset>(path);
        
        LoadDataCallback(path, tmp, new object[] { callback });
    }
    public static void ResourcesLoadData(string path, string aAbName, LuaFunction callback, params object[] args)
    {
        // Loads from the named bundle; callback and args are wrapped together, so Lua receives
        // name, DataReader and args.
        LoadResByAB(path, string.Empty, aAbName, LoadDataCallback, new object[] { callback, args });
    }
    public static void LoadData(string assetName, LuaFunction callback, params object[] args)
    {
        // Same wrapping as above but resolved through the asset index with no lock name.
        LoadRes(assetName, string.Empty, LoadDataCallback, new object[] { callback, args });
    }

    public static void LoadData(string assetName, CGDataLoadCallback callback)
    {
        LoadRes(assetName, string.Empty, LoadDataCallback, new object[] { callback });
    }

    public static void LoadDataByAB(string assetName, String aAbName,  CGDataLoadCallback callback)
    {
        LoadResByAB(assetName, string.Empty, aAbName, LoadDataCallback, new object[] { callback });
    }

    /// <summary>
    /// Turns a loaded TextAsset's bytes into a reader and dispatches on args: a Lua function alone
    /// gets a BinaryReader; a Lua function with a second element gets name, DataReader and that
    /// element; a C# delegate gets name and DataReader. A null asset or null first element returns
    /// without calling anyone.
    /// </summary>
    static void LoadDataCallback(string assetName, UnityEngine.Object asset, params object[] args)
    {
        if (asset == null) return;
        if (args == null || args[0] == null) return;

        // Both streams are disposed when the callback returns, so callbacks must finish reading
        // before they return.
        using (MemoryStream memStream = new MemoryStream((asset as TextAsset).bytes))
        {
            using (BinaryReader reader = new BinaryReader(memStream))
            {
                try
                {
                    if (args[0] is LuaFunction)
                    {
                        if (args.Length < 2 || args[1] == null)
                        {
                            (args[0] as LuaFunction).Call(reader);
                        }
                        else
                        {
                            DataReader dataReader = new DataReader(reader);
                            if (null != dataReader)
                                (args[0] as LuaFunction).Call(assetName, dataReader, args[1]);
                        }
                    }
                    else if (args[0] is CGDataLoadCallback)
                    {
                        (args[0] as CGDataLoadCallback)(assetName, new DataReader(reader));
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("Read Data " + assetName + " Fial !! " + e.Message);
                }

                reader.Close();
                memStream.Close();
            }
        }
    }

    #endregion

    #region Load Resource
    /// <summary>
    /// Queued as New; the next FixedUpdate resolves the bundle through the asset index and loads
    /// dependencies first.
    /// </summary>
    public static void LoadRes(string assetName, string lockName, LuaFunction callback, params object[] args)
    {
        instance.LoadAsset(assetName, lockName, string.Empty, callback, ELoadState.New, args);
    }

    public static void LoadRes(string assetName, string lockName, CGResourceLoadCallback callback, params object[] args)
    {
        instance.LoadAsset(assetName, lockName, string.Empty, callback, ELoadState.New, args);
    }

    /// <summary>
    /// Skips the asset index: the request starts as Loading and the named bundle is fetched
    /// directly, without loading dependencies.
    /// </summary>
    public static void LoadResByAB(string assetName, string lockName, string aAbName, CGResourceLoadCallback callback, params object[] args)
    {
        instance.LoadAsset(assetName, lockName, aAbName, callback, ELoadState.Loading, args);
    }

    public static void LoadResByAB(string assetName, string lockName, string aAbName, LuaFunction callback, params object[] args)
    {
        instance.LoadAsset(assetName, lockName, aAbName, callback, ELoadState.Loading, args);
    }

    /// <summary>
    /// Frees unreferenced assets and then forces a garbage collection; both are costly and run
    /// immediately.
    /// </summary>
    public static void UnLoadRes()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void LoadResImmediately(string assetName, string aAbFile, CGResourceLoadCallback callback, params object[] args)
    {
        // The callback also runs when loading failed, with a null asset.
        UnityEngine.Object tmp = LoadResImmediately(assetName, aAbFile);

        if (null != callback)
            callback(assetName, tmp, args);
    }
    /// <summary>
    /// Loads synchronously from a bundle file, caching the opened bundle by file name in
    /// m_BundleList. Returns null before initialization or when the bundle cannot be opened.
    /// </summary>
    public UnityEngine.Object LoadResImmediately(string assetName, string aAbFile)
    {
        if (!initialized)
        {
            return null;
        }

        AssetBundle abFile = null;
        // 檢查內存中是否存在

        if (m_BundleList.ContainsKey(aAbFile))
        {
            abFile = m_BundleList[aAbFile];
        }
        else
        {
            try
            {
                var path = GetAssetPath(aAbFile);
                abFile = AssetBundle.LoadFromFile(path);
                if (abFile != null)
                    m_BundleList[aAbFile] = abFile;
            }
            catch (System.Exception e)
            {
                Debug.LogError("LoadResImmediately error:" + e.Message);
            }
        }

        if (abFile != null)
        {
            return abFile.LoadAsset(assetName);
        }

        Debug.LogError(string.Format("Load \"{0}\" Fail, bundle is null. ", assetName));
        Debug.LogError(string.Format("Asset \"{0}\" Path \"{1}\"", assetName, aAbFile));
        return null;
    }

    /// <summary>
    /// The first request for a name creates its entry, and later ones only add their handler and,
    /// if non-empty, replace the lock name. For by-bundle loads only a new request starts the
    /// bundle coroutine; other callers share the first request's result.
    /// </summary>
    void LoadAsset(string assetName, string lockName, string aAbName, object callback, ELoadState aLoadState, params object[] args)
    {
        if (!initialized)
        {
            return;
        }

        bool bNewResouce = false;
        if (!assetRequests.ContainsKey(assetName))
        {
            assetRequests.Add(assetName, new AssetRequestInfo(assetName, lockName));
            bNewResouce = true;
        }
        else if (!string.IsNullOrEmpty(lockName))
        {
            assetRequests[assetName].ResetLockName(lockName);
        }


        assetRequests[assetName].AddHandler(callback, args);

        if (aLoadState == ELoadState.Loading)
        {
            if (bNewResouce)
            {
                instance.assetRequests[assetName].state = ELoadState.Loading;

                if (!instance.bundleRequests.ContainsKey(aAbName))
                {
                    // Keyed by the bundle name, so several assets from one bundle share one
                    // download.
                    instance.bundleRequests.Add(aAbName, new AssetRequestInfo(assetName, lockName));
                }
                Coroutines.Start(instance.DownLoadAssetRequest(instance.bundleRequests[aAbName], aAbName, assetName, false));
            }
        }
    }

    /// <summary>
    /// Resolves a name through the asset index, or as a bundle name through the catalogue. It loads
    /// each dependency in turn and waits for it, except for bundles whose path contains
    /// "font/font_". Then it registers the bundle request and loads it, waiting only for dependency
    /// loads. An unknown name is marked Loaded so CheckLoadRequest clears it.
    /// </summary>
    IEnumerator DoLoadAsset(string assetName, string lockName, bool dependenciesLoad)
    {
        BundleInfo bundleInfo;
        if (assets.TryGetValue(assetName, out bundleInfo) || bundleContainer.bundles.TryGetValue(assetName, out bundleInfo))
        {
            yield return null;

            // A bundle that lists the requested name among its own dependencies would recurse
            // forever, so the load stops here.
            for (int i = 0; i < bundleInfo.dependencies.Count; ++i)
            {
                if (assetName.Equals(bundleInfo.dependencies[i]))
                {
                    Debug.LogErrorFormat("Asset's[{0}] bundleInfo.dependencies have duplicate assetname[{1}]", assetName, bundleInfo.dependencies[i]);
                    yield break;
                }
            }

            if (bundleInfo.path.IndexOf("font/font_") == -1)
            {
                for (int i = 0; i < bundleInfo.dependencies.Count; ++i)
                {
                    yield return Coroutines.Start(DoLoadAsset(bundleInfo.dependencies[i], lockName, true)).coroutine;
                }
            }

            if (!bundleRequests.ContainsKey(bundleInfo.name))
            {
                bundleRequests.Add(bundleInfo.name, new AssetRequestInfo(assetName, lockName));
            }

            if (dependenciesLoad)
            {
                yield return Coroutines.Start(DownLoadAssetRequest(bundleRequests[bundleInfo.name], bundleInfo.path, assetName, dependenciesLoad)).coroutine;
            }
            else
            {
                Coroutines.Start(DownLoadAssetRequest(bundleRequests[bundleInfo.name], bundleInfo.path, assetName, dependenciesLoad));
            }
        }
        else
        {
            Debug.LogErrorFormat("Assets & bundleContainer.bundles not find {0}", assetName);

			AssetRequestInfo info;
			if(assetRequests.TryGetValue(assetName, out info))
			{
				info.state = ELoadState.Loaded;
			}
        }
    }

    /// <summary>
    /// Per-bundle state machine: Free fetches the bundle, Loading waits for another coroutine's
    /// fetch, and Loaded goes straight on. For dependency loads every asset is preloaded. For the
    /// requested asset, the result goes into its asset request, which is marked Loaded for
    /// CheckLoadRequest.
    /// </summary>
    private IEnumerator DownLoadAssetRequest(AssetRequestInfo aAssetRequest, string abName, string assetName, bool dependenciesLoad)
    {
        if (aAssetRequest.state == ELoadState.Free)
        {
            aAssetRequest.state = ELoadState.Loading;

            // GetAssetUrl picks a StreamingAssets path or the remote asset URL, following
            // LoadFromStreamingAsset.
            var aUrl = CGResource.GetAssetUrl(abName);
            UnityWebRequest www = UnityWebRequest.GetAssetBundle(aUrl);
            yield return www.SendWebRequest();

            // The bundle is marked Loaded even when the fetch fails, so waiting coroutines move on
            // and find assetBundle null.
            aAssetRequest.state = ELoadState.Loaded;

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError(string.Format("Load \"{0}\" Fail !! WWW Error : {1}", assetName, www.error));
            }
            else
            {
                AssetBundle assetBundle = DownloadHandlerAssetBundle.GetContent(www);
                if (assetBundle != null)
                {
                    aAssetRequest.assetBundle = assetBundle;
                }
                else
                {
                    Debug.LogError(string.Format("Load \"{0}\" Fail !! WWW Error : {1}", assetName, www.error));
                }
            }

            www.Dispose();
            www = null;

            if (dependenciesLoad && aAssetRequest.assetBundle != null)
            {
                AssetBundleRequest loadAllAssetsRequest = aAssetRequest.assetBundle.LoadAllAssetsAsync();
                yield return loadAllAssetsRequest;
            }
        }
        else if (aAssetRequest.state == ELoadState.Loading)
        {
            while (aAssetRequest.state != ELoadState.Loaded)
            {
                yield return null;
            }
        }

        if (!dependenciesLoad)
        {
            if (aAssetRequest.assetBundle != null)
            {


                AssetBundleRequest loadAssetRequest = aAssetRequest.assetBundle.LoadAssetAsync(assetName, typeof(UnityEngine.Object));
                yield return loadAssetRequest;

                try
                {
                    AssetRequestInfo outAssetRequest;
                    if (assetRequests.TryGetValue(assetName, out outAssetRequest))
                    {
                        outAssetRequest.state = ELoadState.Loaded;
                    }

                    if (outAssetRequest == null)
                    {
                        Debug.LogError(string.Format("DownLoadAssetRequest \"{0}\" Fail !! assetRequest Not Found.", assetName));
                    }
                    else
                    {
                        outAssetRequest.bAssetLoaded = true;

                        if (loadAssetRequest.asset != null)
                        {
                            outAssetRequest.resource = loadAssetRequest.asset;
                        }
                        else
                        {
                            outAssetRequest.resource = null;
                            Debug.LogError(string.Format("Load \"{0}\" Fail !! Asset Not Found In {1} Bundle.", assetName, abName));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError(string.Format("DownLoadAssetRequest \"{0}\" Fail !! Exception : {1}", assetName, e.Message));
                }

            }
            else
            {
                // With no bundle, the asset request is still completed with a null resource, so
                // its handlers run and receive null.
                AssetRequestInfo outAssetRequest;
                if (assetRequests.TryGetValue(assetName, out outAssetRequest))
                {
                    outAssetRequest.state = ELoadState.Loaded;
                    outAssetRequest.bAssetLoaded = true;
                }
            }

        }
    }

    #endregion

    /// <summary>
    /// Splits around the last occurrence of chkstr. A negative kind returns the text before it, or
    /// empty when absent or at index 0: ("Icon.png", ".", -1) gives "Icon". Otherwise it returns
    /// the text from kind characters after it, or the whole string when absent: ("UI/Icon.png",
    /// "/", 1) gives "Icon.png".
    /// </summary>
    public static string GetSubString(string path, string chkstr, int kind)
    {

        int i = path.LastIndexOf(chkstr);
        if (kind < 0)
        {
            if (i <= 0)
            {
                return string.Empty;
            }
            return path.Substring(0, i);
        }

        if (i < 0)
            return path;

        return path.Substring(i + kind);
    }

    /// <summary>
    /// Copies the initial bundles shipped in StreamingAssets into local storage on first run. It
    /// does nothing if an error state is set or BasePackageList.txt or ResourceList.txt already
    /// exists locally. Every exit path sets initialized, so startup always continues.
    /// </summary>
    IEnumerator DecompressStreammingAssetBundle()
    {
        if (state == EState.LoadDataError || state == EState.SaveDataError)
        {
            initialized = true;
            yield break;
        }

        var basePackagListPath = RMSGlobal.GetAssetPath("BasePackageList.txt", true);

        if (File.Exists(basePackagListPath))
        {
            initialized = true;
            yield break;
        }

        var resourcesListPath = RMSGlobal.GetAssetPath("ResourceList.txt", true);
        if (File.Exists(resourcesListPath))
        {
            initialized = true;
            yield break;
        }

        UnityEngine.Debug.LogWarning("DecompressStreammingAssetBundle Satrt");

        var localBundlePath = RMSGlobal.GetAssetPath(string.Empty, true);
        var asset_Folder = Path.Combine("InitialAsset/", "AssetsBundles_ANDROID");
        var asset_path = System.IO.Path.Combine(asset_Folder, "ResourceList.txt");
        // The bundled catalogue is read synchronously before any file is copied.
        BundleContainer bc = JsonConvert.DeserializeObject<BundleContainer>(ReadTextFormStreammingAssetPath(asset_path));

        UnityWebRequest listRequest = UnityWebRequest.Get(GetStreamingAssetsPath(Path.Combine(asset_Folder, "InitialAssetList.txt")).Trim());
        yield return listRequest.SendWebRequest();

        // An unreadable file list ends the copy with nothing written, and the ResourceList check
        // stays false for the next run.
        if (listRequest.isNetworkError || listRequest.isHttpError)
        {
            listRequest.Dispose();
            initialized = true;
            yield break;
        }

        string[] filePathList = listRequest.downloadHandler.text.Split('\n');
        listRequest.Dispose();
        float counter = 0;
        decompressStreamAssetProgress = 0;
        foreach (var filePath in filePathList)
        {
            if (string.IsNullOrEmpty(filePath)) continue;

            string fullFilePath = GetStreamingAssetsPath(Path.Combine(asset_Folder, filePath.Trim()));
            string targetPath = Path.Combine(Application.persistentDataPath, filePath.Trim());
            string targetDir = Path.GetDirectoryName(targetPath);

            UnityWebRequest dataRequest = UnityWebRequest.Get(fullFilePath);

            yield return dataRequest.SendWebRequest();

            // Files that fail to read are skipped; the rest are still copied.
            if (dataRequest.isNetworkError)
            {
                dataRequest.Dispose();
                continue;
            }

            byte[] data = dataRequest.downloadHandler.data;
            dataRequest.Dispose();
            if (!Directory.Exists(targetDir))
            {

                Directory.CreateDirectory(targetDir);
            }

            File.WriteAllBytes(targetPath, data);
            counter++;

            // Divides by all lines, blank ones included, e.g. 9 files plus a trailing blank line
            // end at 0.9.
            decompressStreamAssetProgress = counter / filePathList.Length;
        }

        // The local catalogue is written with an empty version; its presence makes later runs skip
        // this copy.
        bc.version = string.Empty;
        WriteText("ResourceList.txt", JsonConvert.SerializeObject(bc, Formatting.Indented));

        yield return Resources.UnloadUnusedAssets();
        System.GC.Collect();
        decompressStreamAssetProgress = 0;

        initialized = true;
    }

    public static void CheckRequireInitialUpdate()
    {
        CheckWasUpdate();
    }

    #region Read Write File

    /// <summary>
    /// 讀取檔案文字
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="bLocal"></param>
    /// <returns></returns>
    public static string ReadText(string fileName, bool bLocal = true)
    {
        string localPath = fileName;
        if (bLocal)
        {
            localPath = RMSGlobal.GetAssetPath(fileName, true).Trim();
        }

        if (localPath.Contains("file://"))
        {
            return ReadTextUWR(localPath);
        }

        if (!File.Exists(localPath))
        {
            return string.Empty;
        }

        return File.ReadAllText(localPath, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// 讀取檔案文字
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static string ReadTextFormStreammingAssetPath(string fileName)
    {
        string localPath = GetStreamingAssetsPath(fileName).Trim();

        if (localPath.Contains("://"))
        {
            WWW www = new WWW(localPath);
            while (!www.isDone)
            {
            }
            string text = string.Empty;
            try
            {
                text = string.IsNullOrEmpty(www.error) ? System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length) : string.Empty;
                if (www.error == null)
                {
                    Debug.LogError(text);
                }
                else
                {
                    Debug.LogError(www.error);
                }

                www.Dispose();
                www = null;
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.Message);
            }

            return text;
        }

        if (!File.Exists(localPath))
        {
            return string.Empty;
        }

        return File.ReadAllText(localPath, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Empty or null text writes nothing, leaving any existing file as it was; the parent folder is
    /// created if needed.
    /// </summary>
    public static void WriteText(string fileName, string text, bool bLocal = true)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        string localPath = fileName;
        if (bLocal)
        {
            localPath = RMSGlobal.GetAssetPath(fileName, true).Trim();
        }

        string localDirPath = Path.GetDirectoryName(localPath);
        if (!Directory.Exists(localDirPath))
        {
            Directory.CreateDirectory(localDirPath);
        }

        File.WriteAllText(localPath, text, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Creates the file if missing but not its folder; empty text is ignored.
    /// </summary>
    public static void AppendText(string fileName, string text, bool bLocal = true)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        string localPath = fileName;
        if (bLocal)
        {
            localPath = RMSGlobal.GetAssetPath(fileName, true).Trim();
        }

        File.AppendAllText(localPath, text, System.Text.Encoding.UTF8);
    }

    /// <summary>
    /// Missing files are ignored.
    /// </summary>
    public static void RemoveFile(string fileName, bool bLocal = true)
    {
        string localPath = fileName;
        if (bLocal)
        {
            localPath = RMSGlobal.GetAssetPath(fileName, true).Trim();
        }

        if (!File.Exists(localPath))
        {
            return;
        }

        File.Delete(localPath);

    }

    /// <summary>
    /// Blocks the calling thread until the request completes; an error gives an empty string.
    /// </summary>
    public static string ReadTextUWR(string path)
    {
        UnityWebRequest www = UnityWebRequest.Get(path);
        www.SendWebRequest();
        while (!www.isDone)
        {
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("ReadTextUWR \"{0}\" Fail. ", path));
            return string.Empty;
        }
        else
        {
            return www.downloadHandler.text;
        }
    }

    public static Texture DownloadTextureUWR(string fileName, bool withPlatformText)
    {
        return null;
    }

    public static string DownloadTextUWR(string fileName, bool withPlatformText)
    {
        return null;
    }

    /// <summary>
    /// Blocking fetch from RMSGlobal's common path; null on error.
    /// </summary>
    public static Texture DownloadTexture(string fileName, bool withPlatformText)
    {
        string aUrl = RMSGlobal.GetCommonPath(fileName, withPlatformText);
        WWW www = new WWW(aUrl);
        while (!www.isDone)
        {
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("DownloadTexture \"{0}\" Fail. ", aUrl));
            return null;
        }
        else
        {
            return www.texture;
        }
    }

    /// <summary>
    /// Blocking fetch of a file under the fixed download root; unlike ReadText, an error gives null
    /// rather than an empty string.
    /// </summary>
    public static string DownloadText(string fileName, bool withPlatformText)
    {
        string aUrl = "http://downloads.example/LBM/" + fileName;

        WWW www = new WWW(aUrl);
        while (!www.isDone)
        {
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("DownloadText \"{0}\" Fail. ", aUrl));
            return null;
        }
        else
        {
            return www.text;
        }
    }

    public static byte[] DownloadFileUWR(string fileName, bool withPlatformText)
    {
        return null;
    }

    /// <summary>
    /// Blocking fetch from RMSGlobal's asset URL; null on error.
    /// </summary>
    public static byte[] DownloadFile(string fileName, bool withPlatformText)
    {
        string aUrl = RMSGlobal.GetAssetUrl(fileName);

        WWW www = new WWW(aUrl);
        while (!www.isDone)
        {
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("DownloadFile \"{0}\" Fail. ", aUrl));
            return null;
        }
        else
        {
            return www.bytes;
        }
    }

    /// <summary>
    /// Builds the path from the inside out: "config.txt" with both flags and version "105" becomes
    /// "TW/105/Android/config.txt" plus a timestamp query. An empty resourceVersion is skipped by
    /// Path.Combine, giving "TW/Android/config.txt".
    /// </summary>
    public static void DownloadText_Async(string fileName, bool withBuildCount = false, bool withPlatformText = false, System.Action<string> callback = null)
    {


        string path = fileName;

        if (withPlatformText)
        {
            path = Path.Combine("Android", path);
            path = Path.Combine(resourceVersion, path);
        }

        if (withBuildCount)
        {
			path = Path.Combine(EVersionForUrl.TW.ToString(), path);
		}

        path = path + "?" + DateTime.Now.ToOADate();
        string aUrl = "http://downloads.example/LBM/" + path;
        Coroutines.Start(DonwloadText_Coroutine(aUrl, callback));
    }

    /// <summary>
    /// The callback receives null on failure and the body text on success; the request is disposed
    /// after the callback returns.
    /// </summary>
    static IEnumerator DonwloadText_Coroutine(string url, System.Action<string> callback = null)
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("DownloadTextUWR \"{0}\" Fail. ", url));
            if (callback != null)
            {
                callback(null);
            }
        }
        else if (callback != null)
        {
            callback(www.downloadHandler.text);
        }
        www.Dispose();
    }

    public static string GetStreamingAssetsPath(string assetName)
    {
        return Path.Combine(Application.streamingAssetsPath, assetName);
    }

    static string GetLuaPath(string assetName)
    {
        // The timestamp query keeps caches from serving old scripts.
        return RMSGlobal.GetServerUrl() + "LuaScripts/" + assetName + "?" + DateTime.Now.ToOADate();
    }

    static string GetUrlPath(string afilepath)
    {
        // Every server URL gets a fresh timestamp query, so repeated downloads of the same file
        // are not served from a cache.
        return RMSGlobal.GetServerUrl() + afilepath + "?" + DateTime.Now.ToOADate();
    }

    /// <summary>
    /// Both paths are normalized and the base gets one trailing separator, so base "/data/assets"
    /// rejects "/data/assets2/x" as well as "/data/assets/../x". The comparison is ordinal and
    /// case-sensitive, and any path exception counts as outside.
    /// </summary>
    private static bool IsPathInsideFolder(string basePath, string path)
    {
        try
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    #endregion
    /// <summary>
    /// Reads from the StreamingAssets copy while no update has been applied and the config allows
    /// it, collapsing doubled slashes in the name; otherwise it uses the local asset folder.
    /// </summary>
    public static string GetAssetPath(string assetName)
    {
        string path;

        if (LoadFromStreamingAsset)
        {
            assetName = assetName.Replace("//", "/");

            var tempP = Path.Combine("InitialAsset/", "AssetsBundles_ANDROID");
            tempP = Path.Combine(tempP, assetName);

            path = RMSGlobal.GetStreamingFilePath(tempP);
        }
        else
        {
            path = RMSGlobal.GetAssetPath(assetName, true);
        }

        return path;
    }

    /// <summary>
    /// Same choice as GetAssetPath, but the non-StreamingAssets case returns RMSGlobal's asset URL
    /// for web requests.
    /// </summary>
    public static string GetAssetUrl(string assetName)
    {
        string path;


        if (LoadFromStreamingAsset)
        {
            assetName = assetName.Replace("//", "/");

            var tempP = Path.Combine("InitialAsset/", "AssetsBundles_ANDROID");
            tempP = Path.Combine(tempP, assetName);

            path = RMSGlobal.GetStreamingFilePath(tempP);
        }
        else
        {
            path = RMSGlobal.GetAssetUrl(assetName);
        }

        return path;
    }


    #region Battery & Netowrk Status
    /// <summary>
    /// Returns SystemInfo's battery values unchanged.
    /// </summary>
    public static float getBatteryLevel()
    {
        return SystemInfo.batteryLevel;
    }

    public static BatteryStatus getBatteryStatus()
    {
        return SystemInfo.batteryStatus;
    }

    /// <summary>
    /// 獲取網路狀態
    /// NetWorkStatus.NotReachable = 0,
    /// NetWorkStatus.WiFi = 1,
    /// NetWorkStatus.Mobile = 2,
    /// </summary>
    public static int GetNetWrokStatus()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return (int)EResType.EResTypeNotReachable;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return (int)EResType.EResTypeWiFi;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return (int)EResType.EResTypeMobile;
        }
        else
        {
            return (int)EResType.EResTypeInvalid;
        }
    }
    #endregion
}
