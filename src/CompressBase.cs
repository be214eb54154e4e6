/*
 * Unpacks a pack of LZ4-compressed entries held in one byte array. The header is copied into
 * mHeadInfoBuffer and parsed by ZPackHeader. Each entry's compressed bytes are then gathered in a
 * MemoryStream and passed to the subclass's DecompressCheck, which writes the decoded file under
 * the save folder. DataReadAndDeCompressTest does this in one pass and throws on the first
 * problem. DataReadAndDeCompress runs ReadInfo and ReadFile as coroutines that yield between files
 * and record failure in a flag that is checked at the end. Both paths share mHeadInfoSize,
 * mfrcvsz, mDataWirte and the done-count, and call Clear when finished so the next run starts from
 * zero.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;

public abstract class CompressBase : System.IDisposable
{
    /// <summary>
    /// Holds the pack header while it is parsed. At 20480 bytes it is the same size as
    /// ZlibFilesPack.MAX_INFO_SIZE, so every header the packer accepts fits.
    /// </summary>
    protected byte[] mHeadInfoBuffer = new byte[HEAD_INFO_BUFFER_SIZE];
    /// <summary>
    /// Scratch buffer of 2,000,000 bytes that the subclass read/write loops use for each chunk.
    /// </summary>
    protected byte[] mBuffer = new byte[BUFFER_SIZE];
    /// <summary>
    /// Counts the entries fully received and decoded in the current run; GetDecompressProgress
    /// reads it.
    /// </summary>
    private int mDecompressCount;
    /// <summary>
    /// Set by ReadFile instead of throwing, because its errors arise inside a coroutine;
    /// DataReadAndDeCompress reads it once at the end.
    /// </summary>
    private bool mDecompressFailed;
    protected string mExtension = string.Empty;   //for Resources
    /// <summary>
    /// An entry with exactly this name is saved with TXT_FORMAT appended; every other entry gets
    /// RESOURCES_EXTENSION, which is empty here.
    /// </summary>
    protected string RESOURCES_LIST_FILENAME = "ResourceList";
    protected string RESOURCES_EXTENSION = string.Empty;
    protected string TXT_FORMAT = ".txt";
    protected string SavePath = Application.persistentDataPath + "/";
    protected ZPackHeader mZPackHeader = new ZPackHeader();

    protected int mHeadInfoSize = 0;
    protected int mfrcvsz = 0;        //already read file data size with bytes
    /// <summary>
    /// Entry table parsed from the header, in the same order as the compressed data that follows
    /// it; it stays null until a complete header has been read.
    /// </summary>
    protected ZFileInfo[] mZFileInfoAy;

    ///Resources
    protected System.IO.MemoryStream mDataWirte;
    protected byte[] mDataWirteBuffer = new byte[BUFFER_SIZE];
    private Stopwatch sw = new Stopwatch();
       
    /// <summary>
    /// Milliseconds of file writing ReadFile may do before it yields to the next frame.
    /// </summary>
    public static int cReturnInterval = 200;

    /// <summary>
    /// the percent of decompress,do whit file number
    /// </summary>
    public float GetDecompressProgress
    {
        // Counts whole files, not bytes: with 3 of 12 entries decoded this gives 0.25. Clear
        // resets the count but keeps the entry table, so after a run this reads 0.
        get {return  mZFileInfoAy == null? 0 :  mDecompressCount / (float)mZFileInfoAy.Length; }
    }


    /// <summary>
    /// Resets per-run state only; SavePath, the entry table and the buffers keep their values.
    /// </summary>
    protected virtual void Clear()
    {
        mHeadInfoSize = 0;
        mfrcvsz = 0;
        mDecompressCount = 0;
        mDecompressFailed = false;
        mDataWirte = null;
    }


    const ushort HEAD_INFO_BUFFER_SIZE = 20 * 1024; //20k
    const uint BUFFER_SIZE = 2 * 1000000;   //2M each time
    

    #region Download
    public virtual void DataReadAndDeCompressTest(byte[] downloadData, string savePath)
    {
        // This path writes under the given path as is and throws on the first bad entry; finally
        // still runs Clear.
        SavePath = savePath;
        try
        {
            ReadInfoTest(downloadData,0, downloadData.Length);
        }
        finally
        {
            Clear();
        }
    }

    //return data buff, buff len
    protected virtual void ReadInfoTest(byte[] data, int off, int len)
    {
        int cpsz = 0;
        // Copies only what still fits in the header buffer: with 30000 input bytes and an empty
        // 20480-byte buffer, cpsz is 20480.
        cpsz = len > (mHeadInfoBuffer.Length - mHeadInfoSize) ? (mHeadInfoBuffer.Length - mHeadInfoSize) : len;
        System.Array.Copy(data, off, mHeadInfoBuffer, mHeadInfoSize, cpsz);
        mHeadInfoSize += cpsz;

        mZFileInfoAy = mZPackHeader.ReadInfos(mHeadInfoBuffer, 0, mHeadInfoSize);
        if (mZFileInfoAy != null)
        {
            // Entry data exists only if the input reaches past the header. In a single call
            // mHeadInfoSize equals cpsz, so the start reduces to off + infosSize and the length to
            // len - infosSize. With len 30000 and infosSize 100, the file data is 29900 bytes
            // starting at byte 100.
            if (mHeadInfoSize + len - cpsz > mZPackHeader.infosSize)
            {
                ReadFileTest(data, off + cpsz + mZPackHeader.infosSize - mHeadInfoSize
                    , mHeadInfoSize + len - cpsz - mZPackHeader.infosSize);
                //ReadFile
            }
        }
        else
        {
            // A full buffer that still holds no complete header cannot be completed by more bytes.
            if (mHeadInfoSize >= mHeadInfoBuffer.Length)
            {
                throw new System.Exception("ReadInfos Info Error");
                //读取错误
            }
        }
    }

    protected virtual void ReadFileTest(byte[] data, int off, int len)
    {
        for (int i = 0; i < mZFileInfoAy.Length; i++)
        {
            if (mDataWirte == null)
            {
                mDataWirte = new System.IO.MemoryStream();
            }

            mExtension = mZFileInfoAy[i].name == RESOURCES_LIST_FILENAME ? TXT_FORMAT : RESOURCES_EXTENSION;

            // Bytes of this entry not yet gathered; canadd takes at most len of them. With cmpSize
            // 500 and nothing gathered yet, neednum is 500 and all 500 bytes are copied.
            int neednum = mZFileInfoAy[i].cmpSize - mfrcvsz;
            int canadd = neednum > len ? len : neednum;
            string savefile = SavePath + mZFileInfoAy[i].name + mExtension;
            // Path.GetFullPath resolves '..' segments, so a name that would land outside SavePath,
            // or on SavePath itself, is rejected before any directory is created.
            if (!IsUnderFolder(SavePath, savefile))
            {
                throw new System.Exception("Invalid file name : " + mZFileInfoAy[i].name);
            }
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(savefile));

            mDataWirte.Write(data, off, canadd);

            off += canadd;
            mfrcvsz += canadd;

            // An entry is decoded and written only once it is complete; the stream and mfrcvsz are
            // then reset for the next entry.
            if (neednum <= len)
            {
                if (!DecompressCheck(mDataWirte.ToArray(), savefile))
                {
                    throw new System.Exception("Decompress Error : " + mZFileInfoAy[i].name);
                }

                mDataWirte.Close();
                mDataWirte.Dispose();
                mDataWirte = null;

                mDecompressCount++;
                mfrcvsz = 0;
            }
        }
    }


    public virtual IEnumerator DataReadAndDeCompress(byte[] downloadData, string aSavepath = null)
    {
        // SavePath is always reset here, so a folder set by the test path does not carry over;
        // aSavepath falls back to it when empty.
        SavePath = Application.persistentDataPath + "/";
        
        if (string.IsNullOrEmpty(aSavepath))
        {
            aSavepath = SavePath;
        }

        // ReadInfo is started through Coroutines.Start; the failure flag and entry table are read
        // only after this yield returns.
        yield return Coroutines.Start(ReadInfo(downloadData, 0, downloadData.Length, aSavepath)).coroutine;

        // The unpack runs in coroutines of its own, so a failure there is told to the caller here.
        bool failed = mDecompressFailed || mZFileInfoAy == null;
        // A header that was never parsed also counts as failure. Clear runs before the throw so
        // the instance can be reused.
        Clear();
        if (failed)
        {
            throw new System.Exception("DataReadAndDeCompress Error");
        }
    }

    //return data buff, buff len
    protected virtual IEnumerator ReadInfo(byte[] data, int off, int len, string aSavepath=null)
    {
        int cpsz = 0;
        cpsz = len > (mHeadInfoBuffer.Length - mHeadInfoSize) ? (mHeadInfoBuffer.Length - mHeadInfoSize) : len;
        System.Array.Copy(data, off, mHeadInfoBuffer, mHeadInfoSize, cpsz);
        mHeadInfoSize += cpsz;

        mZFileInfoAy = mZPackHeader.ReadInfos(mHeadInfoBuffer, 0, mHeadInfoSize);
        if (mZFileInfoAy != null)
        {
            if (mHeadInfoSize + len - cpsz > mZPackHeader.infosSize)
            {
                yield return Coroutines.Start(ReadFile(data, off + cpsz + mZPackHeader.infosSize - mHeadInfoSize
                    , mHeadInfoSize + len - cpsz - mZPackHeader.infosSize,aSavepath)).coroutine;
            }
        }
        else
        {
            // Thrown inside the coroutine; this method does not catch it.
            if (mHeadInfoSize >= mHeadInfoBuffer.Length)
            {
                throw new System.Exception("ReadInfos Info Error");
            }
        }
    }

    //iRead File
    protected virtual IEnumerator ReadFile(byte[] data, int off, int len, string aSavepath = null)
    {
        sw.Reset();
        sw.Start();

        string aOutDir = string.Empty;
        //当前周期的文件列表
        for (int i = 0; i < mZFileInfoAy.Length; i++)
        {
            if (mDataWirte == null)
            {
                mDataWirte = new System.IO.MemoryStream();
            }

            mExtension = mZFileInfoAy[i].name == RESOURCES_LIST_FILENAME ? TXT_FORMAT : RESOURCES_EXTENSION;

            int neednum = mZFileInfoAy[i].cmpSize - mfrcvsz;
            int canadd = neednum > len ? len : neednum;
            // When no folder is given, output goes to BasePackageOut/STANDALONE/cc/ beside the
            // project's Assets folder.
            string savefile = aSavepath;
            if (string.IsNullOrEmpty(savefile))
            {
                savefile = Application.dataPath.Replace("Assets", string.Empty) + "BasePackageOut/STANDALONE/cc/";
            }            
            string saveDir = savefile;
            savefile = savefile  + mZFileInfoAy[i].name + mExtension;
            // A rejected name ends the whole unpack: the partly filled stream is disposed and the
            // failure flag is set so the caller throws.
            if (!IsUnderFolder(saveDir, savefile))
            {
                Debug.LogError("ReadFile invalid file name!! file:" + mZFileInfoAy[i].name);
                mDataWirte.Close();
                mDataWirte.Dispose();
                mDataWirte = null;
                mDecompressFailed = true;
                yield break;
            }
            aOutDir = System.IO.Path.GetDirectoryName(savefile);
            if (!System.IO.Directory.Exists(aOutDir))
            {
                System.IO.Directory.CreateDirectory(aOutDir);
            }

            // An entry whose size runs past the end of the input array also ends the unpack as a
            // failure.
            if (off + canadd > data.Length)
            {
                //error
                Debug.LogError("ReadFile add too big!! file:"+ mZFileInfoAy[i].name);
                mDataWirte.Close();
                mDataWirte.Dispose();
                mDataWirte = null;
                mDecompressFailed = true;
                yield break;
            }
            if (off < 0)
            {
                Debug.LogError("ReadFile off error!! file:" + mZFileInfoAy[i].name);
            }

            mDataWirte.Write(data, off, canadd);

            if (off + canadd < 0)
            {
                Debug.LogError("ReadFile off error2!! file:" + mZFileInfoAy[i].name);
            }

            off += canadd;


            mfrcvsz += canadd;

            // A failed decode here only sets the flag. Later entries are still unpacked, and the
            // caller throws once all are done.
            if (neednum <= len)
            {
                if (!DecompressCheck(mDataWirte.ToArray(), savefile))
                {
                    mDecompressFailed = true;
                }

                mDataWirte.Close();
                mDataWirte.Dispose();
                mDataWirte = null;

                mDecompressCount++;

                // Yields once right after the first file is written, then only when more than
                // cReturnInterval ms of work have passed since the last restart of the stopwatch.
                if (mDecompressCount == 1)
                    yield return null;//切换周期

                mfrcvsz = 0;

                if (sw.Elapsed.TotalMilliseconds > cReturnInterval)
                {
                    sw.Stop();
                    sw.Reset();
                    sw.Start();
                    yield return null;//切换周期
                }
            }
        }

        //切换周期
        yield return null;
    }

    /// <summary>
    /// Compares absolute paths by ordinal prefix: the file path must start with the folder's full
    /// path and be longer than it. An empty folder means the current directory with a separator
    /// appended.
    /// </summary>
    private static bool IsUnderFolder(string folder, string filePath)
    {
        string root = string.IsNullOrEmpty(folder)
            ? Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar
            : Path.GetFullPath(folder);
        string full = Path.GetFullPath(filePath);
        return full.Length > root.Length && full.StartsWith(root, System.StringComparison.Ordinal);
    }
    #endregion


    #region IDisposable

    /// <summary>
    /// Drops the buffers and tables without resetting the counters. Later calls on this instance
    /// would find null buffers, which is why CompressManager.Dispose also discards its reference.
    /// </summary>
    public void Dispose()
    {
        mHeadInfoBuffer = null;
        mBuffer = null;
        mZPackHeader = null;
        mZFileInfoAy = null;
        mDataWirte = null;
    }
    #endregion

    #region Virtual Function
    /// <summary>
    /// 压缩数据
    /// </summary>
    /// <param name="openFilePath">读取源</param>
    /// <param name="saveFilePath">保存输出</param>
    /// <returns>是否成功</returns>
    public abstract bool Compress(string openFilePath, string saveFilePath);
    public abstract bool Compress(byte[] data, string saveFilePath);

    /// <summary>
    /// 解压数据
    /// </summary>
    /// <param name="data">解压数据</param>
    /// <returns>解压结果</returns>
    public abstract byte[] Decompress(byte[] data);
    /// <summary>
    /// Decodes one complete entry into saveFilePath; returning false marks the entry as failed in
    /// the unpack loops.
    /// </summary>
    public abstract bool DecompressCheck(byte[] data, string saveFilePath);
    public abstract IEnumerator Decompress(byte[] data, string saveFilePath);
    public abstract IEnumerator Decompress(string openFilePath, string saveFilePath);
    #endregion
}
