/*
 * Packs an asset-bundle output folder into numbered .zfp packs, each with a .txt list of its
 * source files. PackBasePackage walks each top-level subfolder and then the root's loose files.
 * GetBasePackageSortedBundlePathList groups each file set by estimated compressed size and
 * name-info size. ExportBundleData turns each group into a pack through
 * GetBasePackageExportZSourceData and ZlibFilesPack.GeneratePack, numbered 001, 002 and so on.
 * DataReadAndDecompress reads a pack back and hands its bytes to CompressManager.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using CG;

public class RMSPacker : MonoBehaviour
{
    /// <summary>
    /// 1M = 1024 * 1024;
    /// </summary>
    public const int ONE_MEGABYTES_TO_BYTES = (1 << 20);
    /// <summary>
    /// 10 MiB, i.e. 10,485,760 bytes: the cap on one group's estimated compressed size and the
    /// limit above which a file is packed alone.
    /// </summary>
    public const int MEGABYTES = ONE_MEGABYTES_TO_BYTES * 10;

    /// <summary>
    /// Fixed-path test that unpacks ani/ani001.zfp from the project's BasePackageOut folder.
    /// Exceptions are logged.
    /// </summary>
    public static void Test_PackBasePackage2()
    {
        string rSrcFileName = Application.dataPath.Replace("Assets", string.Empty) + "BasePackageOut/" + RMSGlobal.BUNDLE_NAME + "/ani/ani001.zfp";
        string rDestDir = Application.dataPath.Replace("Assets", string.Empty) + "BasePackageOut/STANDALONE/cc";

        try
        {
            DataReadAndDecompress(rSrcFileName);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
        finally
        {
        } //try
    }
    /// <summary>
    /// Reads the whole pack into memory and starts CompressManager.DataReadAndDecompress as a
    /// coroutine with a fixed output folder, so unpacking carries on over later frames. The
    /// completion message is logged in both branches, right after the coroutine starts rather than
    /// when it finishes.
    /// </summary>
    public static void DataReadAndDecompress(string aFile)
    {
        FileInfo aFileInfo = new FileInfo(aFile);
        if (!aFileInfo.Exists)
        {
            Debug.Log("Test_PackBasePackage2, 失敗!!");
        }
        else
        {
            FileStream aStream = new FileStream(aFile, FileMode.Open);
            byte[] info = new byte[aFileInfo.Length];
            aStream.Read(info, 0, (int)aFileInfo.Length);
            aStream.Close();
            aStream.Dispose();
            Coroutines.Start(CompressManager.DataReadAndDecompress(info, "E:/Test/"));

            info = null;
        }
        Debug.Log("DataReadAndDecompress, 完成!!");
    }

    public static void PackBasePackage(string path, List<string> skipdir = null)
    {
        // BasePackage_PATH is relative, so the output root depends on the process's current
        // directory.
        string outpath = RMSGlobal.BasePackage_PATH;
        PackBasePackage(path, outpath, skipdir);
    }

    /// <summary>
    /// Lists path's top-level subfolders and appends path itself as the last entry. Each subfolder
    /// is scanned recursively and packed under outpath + name + "/". The root entry is scanned at
    /// top level only, so files lying directly in path are packed too, with an empty name, giving
    /// packs such as outpath + "/001.zfp".
    /// </summary>
    public static void PackBasePackage(string path, string outpath, List<string> skipdir = null)
    {
        if (!Directory.Exists(outpath))
            Directory.CreateDirectory(outpath);

        string[] rPathStringList = Directory.GetDirectories(path, "*", SearchOption.TopDirectoryOnly);

        System.Array.Resize<string>(ref rPathStringList, rPathStringList.Length + 1);
        //最後要把原始目錄打進去才能做沒資料夾的事
        rPathStringList[rPathStringList.Length - 1] = path;

        string namedir = string.Empty;
        string soplayer = string.Empty;

        List<List<string>> bpbundlelist = new List<List<string>>();
        for (int i = 0, len = rPathStringList.Length; i < len; ++i)
        {
            // The skipdir test uses the name extracted here, before the root check, so it applies
            // to the root entry as well.
            namedir = CGResource.GetSubString(rPathStringList[i], "/", 1);
            if (skipdir != null && skipdir.IndexOf(namedir) >= 0)
                continue;

            if (i == rPathStringList.Length - 1)
            {
                namedir = string.Empty;
                bpbundlelist = GetBasePackageSortedBundlePathList(rPathStringList[i], path, SearchOption.TopDirectoryOnly);
            }
            else
            {
                // Subfolders include their nested files. Names stored in the packs stay relative
                // to the original path, because that path is passed as aPathReplace.
                bpbundlelist = GetBasePackageSortedBundlePathList(rPathStringList[i], path, SearchOption.AllDirectories);

                soplayer = rPathStringList[i].Replace(path, string.Empty);
                if (!string.IsNullOrEmpty(soplayer))
                    soplayer = soplayer.Replace("\\", string.Empty) + "/";
            }

            ExportBundleData(bpbundlelist, outpath + namedir + "/", namedir, path);
        }
    }

    /// <summary>
    /// Splits the files under path into ordered groups. A file's compressed size is guessed as half
    /// its length, and a file guessed above 10 MiB becomes its own group. Otherwise it joins the
    /// current group while the group's summed guess stays under 10 MiB and its name-info total
    /// stays under 20380. Example: files of 8, 8 and 6 MiB guess 4, 4 and 3 MiB. The first two
    /// share a group at 8 MiB; the third would reach 11 MiB, so it starts the next group.
    /// </summary>
    private static List<List<string>> GetBasePackageSortedBundlePathList(string path, string aPathReplace, SearchOption aSerchOp = SearchOption.AllDirectories)
    {
        long totalfilesize = 0L;
        long filesize = 0L;
        long zipsize = 0L;
        long maxfilesize = MEGABYTES;
        int totalFileZipSize = 0;
        int nBaseFileSize = 0;
        int nOnePackeageMax = 20380;
        string aFileName = string.Empty;

        List<string> item = new List<string>();
        List<List<string>> source = new List<List<string>>();

        string[] aFilePaths = Directory.GetFiles(path, "*", aSerchOp);
        FileInfo aFileInfo = null;
        for (int i = 0, len = aFilePaths.Length; i < len; ++i)
        {
            aFileName = aFilePaths[i];
            aFileInfo = new FileInfo(aFilePaths[i]);
            if (!aFileInfo.Exists) continue;
            // Skips .meta and .manifest files and the file whose name is exactly BUNDLE_NAME.
            if (aFileInfo.Extension.Equals(".meta") || aFileInfo.Extension.Equals(".manifest") || aFileInfo.Name.Equals(RMSGlobal.BUNDLE_NAME))
            {
                continue;
            }//if

            // totalfilesize starts from the group's running sum each pass, so after the addition
            // below it is that sum plus this file's guess. nBaseFileSize likewise is the group's
            // name-info total plus this file's.
            totalfilesize = filesize;
            zipsize = aFileInfo.Length / 2;
            nBaseFileSize = totalFileZipSize + GetSavedSize(aFileName, aPathReplace);

            // Oversized files are added as one-file groups at once. Such a group can therefore
            // come before the group that was still open when the file was met.
            if (zipsize > maxfilesize)
            {
                List<string> itemcontainer = new List<string>();
                itemcontainer.Add(aFileName);
                source.Add(itemcontainer);
                itemcontainer = null;
                continue;
            }
            totalfilesize = totalfilesize + zipsize;
            if (totalfilesize < maxfilesize && nBaseFileSize < nOnePackeageMax)
            {
                filesize = filesize + zipsize;
                totalFileZipSize = totalFileZipSize + GetSavedSize(aFileName, aPathReplace);
                item.Add(aFileName);
            }
            else
            {
                // Closes the current group and seeds a new one with this file, resetting both
                // running totals to this file's own values.
                source.Add(item);
                item = new List<string>();
                item.Add(aFileName);

                filesize = zipsize;
                totalFileZipSize = GetSavedSize(aFileName, aPathReplace);
            }//if	
        }//for

        // Adds the last group, unless it is empty.
        if (item.Count != 0)
        {
            source.Add(item);
            item = null;
        }

        return source;
    }

    /// <summary>
    /// For each group, writes aOutPath + bundleName + a three-digit index + .zfp, so the first
    /// "ani" group gives ani001.zfp, plus a same-named .txt listing its source paths with forward
    /// slashes. A GeneratePack failure is logged and the .txt is still written. total and now count
    /// files across all groups and are passed on as progress values.
    /// </summary>
    private static void ExportBundleData(List<List<string>> basePackageBundleList,
        string aOutPath, string bundleName, string aPathReplace)
    {
        string aExportFilePath = string.Empty;
        string aFileInfoName = string.Empty;
        if (!Directory.Exists(aOutPath))
            Directory.CreateDirectory(aOutPath);

        FileStream infofs;

        StreamWriter infosw;

        int bpbundlecnt = 0;
        float total = 0;
        float now = 0;
        //----------
        for (int i = 0; i < basePackageBundleList.Count; i++)
            total += basePackageBundleList[i].Count;

        for (int index = 0; index < basePackageBundleList.Count; ++index)
        {
            bpbundlecnt = index + 1;

            aExportFilePath = aOutPath + bundleName + bpbundlecnt.ToString("000") + RMSGlobal.ZFP_FORMAT;

            ZSourceData[] zsrcs = GetBasePackageExportZSourceData(bundleName, aPathReplace, basePackageBundleList[index].ToArray(), true, now, total);

            try
            {
                ZlibFilesPack.GeneratePack(aExportFilePath, zsrcs);
            }
            catch
            {
                Debug.LogError("ZlibFilesPack.GeneratePack Error, bundleName:" + bundleName);
            }

            aFileInfoName = aOutPath + bundleName + bpbundlecnt.ToString("000") + RMSGlobal.TXT_FORMAT;

            //備份資料
            if (File.Exists(aFileInfoName))
            {
                File.Delete(aFileInfoName);
            }

            infofs = new FileStream(aFileInfoName, FileMode.CreateNew);

            infosw = new StreamWriter(infofs);
            for (int i = 0; i < basePackageBundleList[index].Count; ++i)
            {
                infosw.WriteLine(basePackageBundleList[index][i].Replace("\\", "/"));
            }

            //清除緩存
            infosw.Close();
            infofs.Close();
            infosw.Dispose();
            infofs.Dispose();
            now += basePackageBundleList[index].Count;
        } //for index
    }

    /// <summary>
    /// Loads each file that passes FileHelper.Exists fully into a ZSourceData. Its name is the path
    /// without aPathReplace, so "Out/ani/a.ab" with aPathReplace "Out/" is stored as "ani/a.ab".
    /// With isSave false, nothing is loaded and an empty array is returned. A file that throws is
    /// logged and left out, so the result can be shorter than files.
    /// </summary>
    public static ZSourceData[] GetBasePackageExportZSourceData(string bundleName, string aPathReplace, string[] files, bool isSave, float aNow, float aTotal)
    {
        List<ZSourceData> infos = new List<ZSourceData>();
        BundleContainer rBundleContainer = new BundleContainer();
        rBundleContainer.version = RMSGlobal.RESOURCES_VERSION;

        //進度條
        float rNow = 0;
        for (int i = 0; i < files.Length; ++i)
        {
            rNow = aNow + i;

            try
            {
                //記錄資料
                string item = files[i].Replace("\\", "/");

                if (Path.GetExtension(item) == RMSGlobal.TXT_FORMAT)
                {
                    item = CGResource.GetSubString(item, RMSGlobal.SAVE_BUNBLE_PATH, 0);
                }

                //記錄LOG
                string name = CGResource.GetSubString(item, "/", 1);
                // Replace is a literal match against the slash-normalised path, so aPathReplace
                // has to use forward slashes to be removed.
                name = item.Replace(aPathReplace, string.Empty);

                if (Path.GetExtension(item) == RMSGlobal.TXT_FORMAT)
                {
                    UnityEngine.Debug.Log("ZSourceData File:" + name);
                }

                //如果存檔機制開啟
                if (isSave)
                {
                    long filesize = 0L;
                    if (FileHelper.Exists(item))
                    {
                        //讀取檔案資料
                        FileStream rFsStream = new FileStream(item, FileMode.Open);
                        ZSourceData rSourceData = new ZSourceData();
                        byte[] aBytes = new byte[rFsStream.Length];
                        rFsStream.Read(aBytes, 0, aBytes.Length);
                        //捨棄Stream內之PByte資料
                        rFsStream.Seek(0, SeekOrigin.Begin);
                        rSourceData.data = aBytes;
                        rSourceData.name = name;
                        infos.Add(rSourceData);

                        filesize = rFsStream.Length;
                        rFsStream.Close();
                        aBytes = null;
                        rFsStream = null;
                        rSourceData = null;
                    }//if
                }
            }
            catch
            {
                UnityEngine.Debug.LogError(files[i] + " Export Editor Error");
            }//try
        }

        // Sleep(0) gives up the rest of the thread's time slice before returning.
        System.Threading.Thread.Sleep(0); // 等待

        return infos.ToArray();
    }

    /// <summary>
    /// Same whole-file CRC digest as RMSGlobal.GetFileCRC.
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

    /// <summary>
    /// Bytes one entry's name info takes in a pack: the fixed ZFileInfo.cnamesize plus the UTF-8
    /// byte count of the name relative to aPathReplace. For example, "ani/a.ab" adds cnamesize + 8.
    /// </summary>
    private static int GetSavedSize(string fileName, string aPathReplace)
    {
        if (!string.IsNullOrEmpty(aPathReplace))
            fileName = fileName.Replace(aPathReplace, string.Empty);
        //皆以 byte[] info = myFileInfo.GetBytes();方式轉換取其大小
        int retsize = ZFileInfo.cnamesize;
        retsize += System.Text.Encoding.UTF8.GetByteCount(fileName);
        return retsize;
    }
}
