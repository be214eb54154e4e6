/// <summary>
/// Parses the pack header: infosSize, which counts the 8 prefix bytes and all entries, then
/// fileNum, then fileNum entries. Returns null for fewer than 8 bytes, a bad range, or infosSize
/// beyond len, which callers treat as an incomplete header.
/// </summary>
public class ZPackHeader
{
    public int infosSize;
    public int fileNum;

    public ZFileInfo[] ReadInfos(byte[] data, int off, int len)
    {
        if (len < 8)
            return null;
        if (off < 0 || off + len > data.Length)
            return null;

        infosSize = ZlibFilesPack.readint(data, off);
        fileNum = ZlibFilesPack.readint(data, off + 4);
        off += 8;

        if (infosSize > len)
            return null;//need long read

        ZFileInfo[] infos = new ZFileInfo[fileNum];

        for (int i = 0; i < fileNum; i++)
        {
            infos[i] = new ZFileInfo();
            int rd = infos[i].Load(data, off);
            off += rd;
        }

        return infos;
    }
}
