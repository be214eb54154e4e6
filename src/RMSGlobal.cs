/*
 * Holds the bundle manifest model and the shared path, URL and zlib helpers for the Android bundle
 * build. BundleContainer maps keys to BundleInfo records and is read and written as JSON through
 * Load and Save. The packer copies RMSGlobal.RESOURCES_VERSION into its version. RMSGlobal's path
 * getters resolve asset names against Unity's persistent, streaming or project output folders, and
 * the server getters build download URLs. The compression helpers move data in 2048-byte chunks
 * through a ComponentAce ZOutputStream, which deflates when it is built with a level and inflates
 * when it is not.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using ComponentAce.Compression.Libs.zlib;
using CG;

/// <summary>
/// JSON-serialisable manifest of one bundle set. Json.NET reads and writes its public fields, a
/// version string and the key-to-BundleInfo map.
/// </summary>
[Serializable]
public class BundleContainer
{
    public string version = string.Empty;
    /// <summary>
    /// Each key keeps the first BundleInfo added for it, as enforced by AddAssetsInfo.
    /// </summary>
    public Dictionary<string, BundleInfo> bundles = new Dictionary<string, BundleInfo>();

    public BundleContainer()
    {
    }

    /// <summary>
    /// Adds the entry only if the key is new. A repeated key logs an error and keeps the earlier
    /// BundleInfo. Any exception raised here, including one from the error message itself, is
    /// caught and logged with the key, so callers never see it.
    /// </summary>
    public void AddAssetsInfo(string key, BundleInfo data)
    {
        try
        {
            if (!bundles.ContainsKey(key))
            {
                bundles.Add(key, data);
            }
            else
            {
                Debug.LogError("Repeat to add : " + data.path + " : " + key);
            }
        }
        catch
        {
            Debug.LogError("Add Data Error : " + key);
        }
    }

    public void Clear()
    {
        version = string.Empty;
        bundles.Clear();
    }

    /// <summary>
    /// Reads the whole file as text and deserialises it with Json.NET. Fields missing from the JSON
    /// keep their field-initialiser defaults. File and JSON errors are not caught and reach the
    /// caller.
    /// </summary>
    public static BundleContainer Load(string filePath)
    {
        using (StreamReader sr = new StreamReader(filePath))
        {
            string data = sr.ReadToEnd();
            return JsonConvert.DeserializeObject<BundleContainer>(data);
        }
    }

    /// <summary>
    /// Creates the directory if it is missing, then overwrites directoryPath/fileName.txt with this
    /// container as indented JSON. For example, ("out", "list") writes out/list.txt.
    /// </summary>
    public void Save(string directoryPath, string fileName, bool isCrypt = false)
    {
        if (!Directory.Exists(directoryPath))
        {
            Directory.CreateDirectory(directoryPath);
        }

        string bundleFilePath = string.Format("{0}/{1}.txt", directoryPath, fileName);
        using (StreamWriter sw = new StreamWriter(bundleFilePath))
        {
            string data = JsonConvert.SerializeObject(this, Formatting.Indented);
            sw.Write(data);
        }
    }
}

/// <summary>
/// Record for one bundle: its name and path, long crc and size values, the late flag, and the lists
/// of contained assets and dependencies.
/// </summary>
public class BundleInfo
{
    public string name = string.Empty;
    public string path = string.Empty;
    public long crc;
    public long size;
    public List<string> assets = new List<string>();
    public List<string> dependencies = new List<string>();
    public bool late;

    public BundleInfo()
    {
    }

    /// <summary>
    /// Copies the given lists into the record's own lists instead of keeping the caller's
    /// references. A null asset list makes the bundle its own only asset, so name "ui" gives assets
    /// ["ui"]. A null dependency list leaves dependencies empty.
    /// </summary>
    public BundleInfo(string name, string path, long crc, long size, bool late, List<string> assets, List<string> dependencies)
    {
        this.name = name;
        this.path = path;
        this.crc = crc;
        this.size = size;
        this.late = late;
        if (assets != null)
        {
            this.assets.AddRange(assets);
        }
        else
        {
            this.assets.Add(name);
        }

        if (dependencies != null)
        {
            this.dependencies.AddRange(dependencies);
        }
    }
}

/// <summary>
/// Static constants and helpers only. Instances carry no state.
/// </summary>
public class RMSGlobal
{
    public const string RESOURCES_EXTENSION = "";  //副檔名
    public const string TXT_FORMAT = ".txt";
    public const string ASSETS_PATH = "Assets/";
    public const string RESOURCES_PATH = "Resources/";
    public const string PLATFORM_TEXT = "Android";  //Player目標平台
    public const string BUNDLE_NAME = "AssetsBundles_ANDROID";  //AB Bundle資料夾名
    public const string STREAM_PATH = "!/assets/";  //專案資料夾名
    public const string RESOURCES_PATH_FILENAME = "ResourcePath_ANDROID.txt";
    public const string DOWNLOADURL_FILENAME = "DownloadUrl_ANDROID.txt";
    public const string RESOURCES_LIST_FILENAME = "ResourceList";
    //檔案備份
    public const string SAVE_BUNBLE_PATH = "Z_AssetsBundleData/"; //Packer SinglePackage打包地方
    public const string SAVE_BUNBLE_PATH_DATA = SAVE_BUNBLE_PATH + "Bundle/"; //Packer SinglePackage打包地方
    /// <summary>
    /// Built from BUNDLE_NAME, so this resolves to "BundleOutPut/AssetsBundles_ANDROID/". Changing
    /// BUNDLE_NAME moves this folder and every other folder composed from it.
    /// </summary>
    public const string BUNDLE_PATH = "BundleOutPut/" + BUNDLE_NAME + "/";//Exporter ReleaseFile打包地方
    //大包打包產出存放位置
    public const string BasePackage_PATH = "BasePackageOut/" + BUNDLE_NAME + "/";

    public const string CONFIG_FILE_NAME = "config.txt";

    //小包分割打包檔案備份
    public const string SAVE_BASEPACKAGE_BUNBLE_PATH = "Z_BasePackageData/" + BUNDLE_NAME + "/"; //Exporter BasePackage打包地方
    public const string SAVE_BASEPACKAGE_BUNBLE_PATH_DATA = SAVE_BASEPACKAGE_BUNBLE_PATH + "Bundle/"; //Exporter BasePackage打包地方
    public const string SAVE_BASEPACKAGE_BUNBLE_PATH_INFO = SAVE_BASEPACKAGE_BUNBLE_PATH + "Txt/"; //Exporter BasePackage打包地方
    public const string SAVE_BASEPACKAGE_BUNBLE_PATH_DETAIL_LOG = SAVE_BASEPACKAGE_BUNBLE_PATH + "DetailLog/"; //Exporter BasePackage打包地方

    //小包分割打包副檔名
    public const string ZFP_FORMAT = ".zfp";
    //小包分割掛載本體資源資料夾(使用打包後的完整路徑)
    public const string BASEPACKAGE_PATH = "BasePackage/";
    //小包分割掛載本體資源清單資料夾
    public const string BASEPACKAGE_LIST_FILENAME = "BasePackageList.txt";
    //Player清單版本號(MD5)
    public const string Resource_LIST_MD5_FILENAME = "ResourceListMD5.txt";

    //初始化資料資料夾
    public const string INITIALBUNDLE_PATH = "InitialAsset/";
    //小包分割掛載資源清單檔名[InitialPackage使用]
    public const string INITIALPACKAGE_LIST_FILENAME = "InitialAssetList.txt";

    /// <summary>
    /// Unlike the const paths, this is computed once from Application.streamingAssetsPath when the
    /// class is initialised.
    /// </summary>
    public static readonly string STREAMINGASSETS_LUA_PATH = Application.streamingAssetsPath + "/Lua";

    /// <summary>
    /// Shared mutable version string. GetBasePackageExportZSourceData copies it into the
    /// BundleContainer it builds, so it has to be set before packing.
    /// </summary>
    public static string RESOURCES_VERSION = string.Empty;
    public RMSGlobal()
    {
    }

    public static string GetAssetUrl(string assetName)
    {
        return "file://" + GetAssetPath(assetName);
    }

    /// <summary>
    /// Always resolves into the persistent data folder through GetResourceLocalPath.
    /// </summary>
    public static string GetAssetPath(string assetName, bool bAddExt = true)
    {
        return GetResourceLocalPath(assetName);
    }

    static string GetResourceLocalPath(string assetName)
    {
        return GetLocalFilePath(assetName);
    }

    public static string GetUseAssetFilePath(string assetName)
    {
        // In the editor Application.dataPath is the project's Assets folder, so removing "Assets"
        // gives the project root. The result then lies under BundleOutPut/AssetsBundles_ANDROID
        // there.
        return FixPath(Application.dataPath.Replace("Assets", string.Empty) + "BundleOutPut/" + BUNDLE_NAME + "/" + "/" + assetName);
    }

    public static string GetStreamingFilePath(string assetName)
    {
        return FixPath(Path.Combine(Application.streamingAssetsPath, assetName));
    }

    public static string GetLocalFilePath(string assetName)
    {
        return FixPath(Path.Combine(Application.persistentDataPath, assetName));
    }

    /// <summary>
    /// Returns its argument unchanged, so every getter yields exactly what Path.Combine or the
    /// concatenation produced.
    /// </summary>
    static string FixPath(string assetName)
    {
        return assetName;
    }

    public static string GetResourcePath(string assetName)
    {
        // Server base plus "Android/Resources/" plus the name, followed by "?" and the current
        // time as an OLE Automation date. Because of that, each call for the same asset gives a
        // different query string.
        return GetServerUrl() + PLATFORM_TEXT + "/Resources/" + assetName + "?" + DateTime.Now.ToOADate().ToString();
    }

    public static string GetServerUrl()
    {
        // When the app runs from a URL, this keeps everything up to and including the last slash,
        // so ".../game/index.html" gives ".../game/". Otherwise it falls back to HTTP_PATH.
        if (!string.IsNullOrEmpty(Application.absoluteURL))
        {
            return Application.absoluteURL.Substring(0, Application.absoluteURL.LastIndexOf("/") + 1);
        }
        return HTTP_PATH;
    }
    #region 地图组织接口
    public static string GetMapABDir(string aABName)
    {
        return BUNDLE_MAP_DIR + aABName;
    }
    /// <summary>
    /// The man prefix is "man3d_" with no slash, so "a" becomes "man3d_a" rather than a path inside
    /// a folder.
    /// </summary>
    public static string GetManABDir(string aABName)
    {
        return BUNDLE_MAN_DIR + aABName;
    }
    public static string GetNPCABDir(string aABName)
    {
        return BUNDLE_NPC_DIR + aABName;
    }
    #endregion

    #region 取得檔案CRC
    /// <summary>
    /// Reads the entire file into memory and feeds it to the CRC helper in one Update call, then
    /// returns its digest. The Seek back to the start has no effect on the result.
    /// </summary>
    public static long GetFileCRC(string filePath)
    {
        FileStream txtStream = new FileStream(filePath, FileMode.Open);
        CRC crc = new CRC();
        long crc32 = 0;
        byte[] txtBytes = new byte[txtStream.Length];
        txtStream.Read(txtBytes, 0, txtBytes.Length);
        //捨棄Stream內之PByte資料
        txtStream.Seek(0, SeekOrigin.Begin);
        crc.Update(txtBytes, 0, (uint)txtStream.Length);
        crc32 = crc.GetDigest();
        txtStream.Close();
        txtStream = null;
        crc = null;
        return crc32;
    }
    #endregion

    /// <summary>
    /// Prefixes used by GetMapABDir, GetManABDir and GetNPCABDir above.
    /// </summary>
    private const string BUNDLE_MAP_DIR = "map/";
    private const string BUNDLE_MAN_DIR = "man3d_";
    private const string BUNDLE_NPC_DIR = "npc/";
    public const string HTTP_PATH = "http://lbmftp.publisher.example/LBM/";
    public const string Upload_PATH = "http://lbmupload.publisher.example/LBM/";

    public static string GetCommonPath(string assetName, bool withPlatformText)
    {
        // Uses the same timestamp query as GetResourcePath. withPlatformText inserts "Android/"
        // after the server base; otherwise the name follows the base directly.
        if (withPlatformText)
            return GetServerUrl() + PLATFORM_TEXT + "/" + assetName + "?" + DateTime.Now.ToOADate().ToString();
        else
            return GetServerUrl() + assetName + "?" + DateTime.Now.ToOADate().ToString();
    }




    //Compress

    /// <summary>
    /// Read the stream from input port and write to output port
    /// 從輸入端讀取Stream轉寫入輸出端
    /// </summary>
    /// <param name="input">Input port  輸入端</param>
    /// <param name="output">Output port 輸出端</param>
    private static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[2048];              
        int len;

        // Copies in 2048-byte chunks until Read returns 0, then flushes. A 5000-byte input takes
        // writes of 2048, 2048 and 904 bytes. The caller is left to close both streams.
        while ((len = input.Read(buffer,0,2048)) > 0)
        {
            output.Write(buffer,0, len);
        } //while

        output.Flush();
    }

    private static void CopyStreamMem(Stream input, Stream output)
    {
        byte[] buffer = new byte[2048]; 
                       
        int len;

        while ((len = input.Read(buffer, 0, 2048)) > 0)
        {
            // Before each write, grows the output's length if the chunk would run past its end,
            // adding 255 (0x00FF) spare bytes. For example, position 1000, length 1500 and a
            // 2048-byte chunk set the length to 3303.
            if (output.Position + len > output.Length)
            {
                output.SetLength(output.Position + len + 0x00FF); 
            }//if
            output.Write(buffer, 0, len);
        } //while

        output.Flush();
    }

    /// <summary>
    /// Compress File 壓縮檔案
    /// </summary>
    /// <param name="inFile">Input File 輸入檔</param>
    /// <param name="outFile">Output File 輸出檔</param>
    public static void CompressFile(string inFile, string outFile)
    {
        FileStream inFileStream = new FileStream(inFile, FileMode.Open);   //輸入流

        FileStream outFileStream = new FileStream(outFile, FileMode.Create);  //輸出流


        // Level 9 is zlib's strongest setting. Because this constructor takes a level, every byte
        // written through it is deflated into the file.
        ZOutputStream outZStream = new ZOutputStream(outFileStream, 9);    //給定壓縮串流


        // Copy errors are logged, not rethrown; failures while opening the files happen before the
        // try and do propagate. The finally closes the zlib stream first so its last compressed
        // block is written before the file stream closes.
        try
        {
            CopyStream(inFileStream, outZStream);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        finally
        {
            outZStream.Close();
            outFileStream.Close();
            inFileStream.Close();
        } //try
    }

    public static void DecompressFile(string inFile, string outFile)
    {
        FileStream inFileStream = new FileStream(inFile, FileMode.Open);   //輸入流

        FileStream outFileStream = new FileStream(outFile, FileMode.Create);  //輸出流


        // The one-argument constructor sets the stream up for inflation, so compressed bytes read
        // from inFile come out decompressed in outFile.
        ZOutputStream outZStream = new ZOutputStream(outFileStream);   //給定解壓串流

        try
        {
            CopyStream(inFileStream, outZStream);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        finally
        {
            outZStream.Close();
            outFileStream.Close();
            inFileStream.Close();
        } //try

    }

    public static void DecompressArray(byte[] inArray, byte[] outArray)
    {
        MemoryStream srcStream = new MemoryStream(inArray);  //MemoryStream
        // Wraps the caller's outArray, so the inflated bytes land directly in that array. Errors
        // are logged, and the streams are closed in finally.
        MemoryStream outStream = new MemoryStream(outArray);  //MemoryStream

        ZOutputStream outZStream = new ZOutputStream(outStream);   //給定解壓串流

        try
        {
            CopyStreamMem(srcStream, outZStream);
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
        finally
        {
            srcStream.Close();
            outStream.Close();
            outZStream.Close();
        } //try
    }

    /// <summary>
    /// 使用zlib解壓(個數檔案) 寫入本地
    /// </summary>
    /// <param name="data">zlib壓縮後資料</param>
    /// <param name="saveFilePath">要保存的路徑如E:\beq.jpg</param>
    public static IEnumerator DecompressToFile(byte[] data, string saveFilePath)
    {
        // Runs as a Unity coroutine and does nothing until the caller starts the iterator. It
        // inflates data into saveFilePath 2048 bytes at a time, yielding one frame after each
        // write, so a 5000-byte input spans three frames. The streams are closed only when the
        // loop ends.
        MemoryStream aSrcStream = new MemoryStream(data);  //原始壓縮MemoryStream
        FileStream aOutStream = new FileStream(saveFilePath, FileMode.Create);  //輸出流


        ZOutputStream aoutZStream = new ZOutputStream(aOutStream);   //給定解壓串流

        byte[] buffer = new byte[2048];
        int len;
        while ((len = aSrcStream.Read(buffer, 0, 2048)) > 0)
        {
            aoutZStream.Write(buffer, 0, len);

            yield return null;
        }

        aSrcStream.Close();
        aOutStream.Close();
        aoutZStream.Close();
    }
}
