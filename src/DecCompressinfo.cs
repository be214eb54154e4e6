using UnityEngine.Networking;

/// <summary>
/// A downloaded pack waiting to be unpacked, with the list file and the line to record once done.
/// </summary>
public class DecCompressinfo
{
    public UnityWebRequest handler;
    public string writefile;
    public string md5txt;

    public DecCompressinfo(UnityWebRequest handler, string writefile, string md5txt)
    {
        this.handler = handler;
        this.writefile = writefile;
        this.md5txt = md5txt;
    }
}
