/*
 * Static front for compression: every call forwards to one lazily created LZ4Compress instance, so
 * all callers share its buffers and unpack state.
 */
using System.Collections;

public static class CompressManager
{
    static CompressBase _compressBase;
    static CompressBase compressBase
    {
        // The instance is created on first use, and again after Dispose, because Dispose clears
        // the field.
        get { if (_compressBase == null) { _compressBase = new LZ4Compress(); } return _compressBase; }
    }

    public static float decompressProgress
    {
        // The getter above never returns null, so this always reads the instance's progress and
        // creates the instance if none exists.
        get { return compressBase != null ? compressBase.GetDecompressProgress : 0; }
    }

    public static void Dispose()
    {
        if(_compressBase!=null)
        {
            _compressBase.Dispose();
        }
        _compressBase = null;
    }

    public static IEnumerator DataReadAndDecompress(byte[] data, string asavepath = null)
    {
        // Yields the base's enumerator itself rather than stepping through it here.
        yield return compressBase.DataReadAndDeCompress(data, asavepath);
    }

    public static void DataReadAndDeCompressTest(byte[] data, string savePath)
    {
        compressBase.DataReadAndDeCompressTest(data, savePath);
    }

    public static bool Compress(string openPath, string savePath)
    {
        return compressBase.Compress(openPath, savePath);
    }

    public static bool Compress(byte[] data, string savePath)
    {
        return compressBase.Compress(data, savePath);
    }

    public static byte[] Decompress(byte[] data)
    {
        return compressBase.Decompress(data);
    }

    public static IEnumerator Decompress(byte[] data, string savePath)
    {
        yield return compressBase.Decompress(data, savePath);
    }

    public static IEnumerator Decompress(string openPath, string savePath)
    {
        yield return compressBase.Decompress(openPath, savePath);
    }

    public static bool DecompressCheck(byte[] data, string savePath)
    {
        return compressBase.DecompressCheck(data, savePath);
    }
}
