/*
 * Holds one file's name and raw bytes for packing. compress fills cmpdata and getinfo reads its
 * length, so compress must run first.
 */
using System.IO;
using LZ4;


public class ZSourceData
{
	public string name;
	public byte[] data;
	internal byte[] cmpdata;

	public ZSourceData()
	{
	}

	internal void compress()
	{
		MemoryStream ms = new MemoryStream();
        LZ4Stream zout = new LZ4Stream(ms, LZ4StreamMode.Compress, true, 1048576);

        zout.Write(data, 0, data.Length);
        // Flushing before ToArray pushes the buffered output into the memory stream.
        zout.Flush();
		cmpdata = ms.ToArray();
		zout.Close();
		zout = null;
	}

	internal ZFileInfo getinfo()
	{
		ZFileInfo rh = new ZFileInfo();
		rh.name = name;
		rh.cmpSize = cmpdata.Length;
		rh.rawSize = data.Length;
		return rh;
	}
}
