/*
 * Supplies the LZ4 codec for CompressBase by streaming through the inherited mBuffer. Compression
 * reads the source in chunks and writes them into an LZ4Stream over the output file; decompression
 * reads decoded chunks from an LZ4Stream over the input and writes them out. Streams are built
 * with the same arguments as ZSourceData.compress, so pack entries decode through DecompressCheck.
 * The bool methods turn any exception into false, Decompress(byte[]) lets exceptions propagate,
 * and the IEnumerator forms yield after each chunk so a large file is spread over frames.
 */
using System.Collections;
using System.IO;
using LZ4;

public class LZ4Compress : CompressBase
{
    public LZ4Compress()
    {
    }

    public override bool Compress(byte[] data, string saveFilePath)
    {
        try
        {
            using (MemoryStream dataIn = new MemoryStream(data))
            {
                // The nested usings dispose the LZ4 stream before the file, so its last block is
                // written before the file closes.
                using (FileStream osw = File.Create(saveFilePath))
                using (LZ4Stream lzip = new LZ4Stream(osw, LZ4StreamMode.Compress, true, 1048576))
                {
                    while (true)
                    {
                        int bytesRead = dataIn.Read(mBuffer, 0, mBuffer.Length);
                        if (bytesRead == 0)
                        {
                            break;
                        }
                        lzip.Write(mBuffer, 0, bytesRead);
                    }
                }
            }
            return true;
        }
        catch
        {
            // Any failure, such as a missing or locked path, gives false; a file already made by
            // File.Create stays on disk.
            return false;
        }
    }

    public override bool Compress(string openFilePath, string saveFilePath)
    {
        try
        {
            using (FileStream finput = File.OpenRead(openFilePath))
            using (FileStream osw = File.Create(saveFilePath))
            using (LZ4Stream lzip = new LZ4Stream(osw, LZ4StreamMode.Compress, true, 1048576))
            {
                while (true)
                {
                    int bytesRead = finput.Read(mBuffer, 0, mBuffer.Length);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    lzip.Write(mBuffer, 0, bytesRead);
                }
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    public override byte[] Decompress(byte[] data)
    {
        using (MemoryStream finput = new MemoryStream(data))
        using (MemoryStream osw = new MemoryStream())
        using (LZ4Stream zinput = new LZ4Stream(finput, LZ4StreamMode.Decompress, true, 1048576))
        {
            while (true)
            {
                // A read of 0 means the compressed input is exhausted; each chunk is at most
                // mBuffer.Length, 2,000,000 bytes.
                int bytesRead = zinput.Read(mBuffer, 0, mBuffer.Length);
                if (bytesRead == 0)
                {
                    break;
                }
                osw.Write(mBuffer, 0, bytesRead);
            }
            // ToArray is taken inside the using, before the memory stream is disposed.
            return osw.ToArray();
        }
    }

    public override IEnumerator Decompress(string openFilePath, string saveFilePath)
    {          
        using (FileStream finput = File.OpenRead(openFilePath))
        using (FileStream osw = File.Create(saveFilePath))
        using (LZ4Stream zinput = new LZ4Stream(finput, LZ4StreamMode.Decompress, true, 1048576))
        {
            while (true)
            {
                int length = zinput.Read(mBuffer, 0, mBuffer.Length);
                if (length == 0)
                {
                    // yield break still runs the using disposals, so both files are closed.
                    yield break;
                }
                osw.Write(mBuffer, 0, length);

                // Writes at most one chunk per frame.
                yield return null;//切换周期
            }
        }       
    }

    public override IEnumerator Decompress(byte[] data, string saveFilePath)
    {
        using (MemoryStream finput = new MemoryStream(data))
        using (FileStream osw = File.Create(saveFilePath))
        using (LZ4Stream zinput = new LZ4Stream(finput, LZ4StreamMode.Decompress, true, 1048576))
        {
            while (true)
            {
                int length = zinput.Read(mBuffer, 0, mBuffer.Length);
                if (length == 0)
                {
                    yield break;
                }
                osw.Write(mBuffer, 0, length);

                yield return null;//切换周期
            }
        }
    }

    /// <summary>
    /// Called by CompressBase for each complete entry. Corrupt data or an unwritable path returns
    /// false, possibly after the output file has been created.
    /// </summary>
    public override bool DecompressCheck(byte[] data, string saveFilePath)
    {
        try
        {
            using (MemoryStream finput = new MemoryStream(data))
            using (FileStream osw = File.Create(saveFilePath))
            using (LZ4Stream zinput = new LZ4Stream(finput, LZ4StreamMode.Decompress, true, 1048576))
            {
                while (true)
                {
                    int bytesRead = zinput.Read(mBuffer, 0, mBuffer.Length);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    osw.Write(mBuffer, 0, bytesRead);
                }
            }
            return true;
        }
        catch
        {
            return false;
        }
    }
}
