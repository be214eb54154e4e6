/*
 * Writes and reads the pack format: little-endian 4-byte ints and strings stored as a 2-byte
 * length followed by UTF-8 bytes. A pack is a header of infosSize, fileNum and one entry per file,
 * followed by every entry's compressed bytes back to back in entry order. GeneratePack builds a
 * pack from ZSourceData; CompressBase reads one through ZPackHeader and ZFileInfo.
 */
using System;
using System.IO;
using System.Text;
using LZ4;

public class ZlibFilesPack
{
    /// <summary>
    /// Equals CompressBase's 20480-byte header buffer, so a larger header could not be parsed
    /// there.
    /// </summary>
    public const int MAX_INFO_SIZE = 20480;

    public ZlibFilesPack()
    {
    }

    internal static int readword(byte[] data, int off)
    {
        int rh = data[off];
        rh += data[off + 1] << 8;
        return rh;
    }

    internal static int readint(byte[] data, int off)
    {
        // Least significant byte first: bytes 16 39 0 0 give 16 + 39*256 = 10000.
        int rh = data[off];
        rh += data[off + 1] << 8;
        rh += data[off + 2] << 16;
        rh += data[off + 3] << 24;
        return rh;
    }

    internal static string readstr(byte[] data, ref int off)
    {
        int rl = readword(data, off);
        off += 2;
        string rh = Encoding.UTF8.GetString(data, off, rl);
        off += rl;
        return rh;
    }

    internal static void writeword(Stream sm, int wd)
    {
        sm.WriteByte((byte)(wd & 0xFF));
        sm.WriteByte((byte)(wd >> 8));
    }

    internal static void writeint(Stream sm, int i)
    {
        sm.WriteByte((byte)(i & 0xff));
        sm.WriteByte((byte)((i >> 8) & 0xff));
        sm.WriteByte((byte)((i >> 16) & 0xff));
        sm.WriteByte((byte)((i >> 24) & 0xff));
    }

    internal static void writestr(Stream sm, string s)
    {
        byte[] bys = Encoding.UTF8.GetBytes(s);
        ushort ssz = (ushort)bys.Length;
        sm.WriteByte((byte)(ssz & 0xff));
        sm.WriteByte((byte)(ssz >> 8));
        sm.Write(bys, 0, bys.Length);
    }

    public static long GeneratePack(string savepath, ZSourceData[] zsrc)
    {
        ZPackHeader zpk = new ZPackHeader();
        // infosSize starts at 8 for the two header ints and grows by each entry's saved size; two
        // entries named a and bc give 8 + 11 + 12 = 31.
        zpk.infosSize = 8;
        zpk.fileNum = zsrc.Length;
        int fileCount = zsrc.Length;
        ZFileInfo[] zinfos = new ZFileInfo[zsrc.Length];
        for (int i = 0; i < zsrc.Length; i++)
        {
            zsrc[i].compress();
            zinfos[i] = zsrc[i].getinfo();
            zpk.infosSize += zinfos[i].getsavedsize();
        }

        FileStream sm = new FileStream(savepath, FileMode.Create);
        try
        {
            writeint(sm, zpk.infosSize);
            writeint(sm, zpk.fileNum);
            for (int i = 0; i < zinfos.Length; i++)
                zinfos[i].Save(sm);

            // The running total must equal the bytes actually written, because readers use
            // infosSize to find where the file data begins.
            if (sm.Position != zpk.infosSize)
            {
                throw new Exception("ZlibFilesPack infos size not match");
            }
            if (zpk.infosSize > MAX_INFO_SIZE)
            {
                throw new Exception("ZlibFilesPack infos size too big, len:"+fileCount);
            }

            // Data order matches entry order, and the reader walks it using each cmpSize.
            for (int i = 0; i < zsrc.Length; i++)
                sm.Write(zsrc[i].cmpdata, 0, zsrc[i].cmpdata.Length);
        }
        catch
        {
            // On error the file is closed and the exception rethrown, which leaves a partial file
            // on disk.
            sm.Close();
            throw;
        }

        long fileLength = sm.Length;
        sm.Flush();
        sm.Close();
        sm.Dispose();
        sm = null;

        return fileLength;
    }
}
