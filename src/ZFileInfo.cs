/*
 * Describes one packed entry: its name plus its compressed and original sizes, read and written in
 * the same order. Load returns the bytes it consumed so ZPackHeader can step to the next entry.
 */
using System.IO;
using System.Text;

public class ZFileInfo
{
    public static int cnamesize = 10;
    public string name;

    public int cmpSize;
    public int rawSize;

    public ZFileInfo()
    {
    }

    public int Load(byte[] data, int off)
    {
        int roff = off;
        name = ZlibFilesPack.readstr(data, ref roff);
        cmpSize = ZlibFilesPack.readint(data, roff);
        roff += 4;
        rawSize = ZlibFilesPack.readint(data, roff);
        roff += 4;

        return roff - off;
    }

    public void Save(Stream sm)
    {
        ZlibFilesPack.writestr(sm, name);
        ZlibFilesPack.writeint(sm, cmpSize);
        ZlibFilesPack.writeint(sm, rawSize);
    }

    internal int getsavedsize()
    {
        // The 10 fixed bytes are 2 for the name length and 4 each for the two sizes; a 3-byte
        // UTF-8 name gives 13.
        int rh = cnamesize;
        rh += Encoding.UTF8.GetByteCount(name);
        return rh;
    }
}
