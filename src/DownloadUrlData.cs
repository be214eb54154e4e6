/// <summary>
/// One entry of DownloadUrl_ANDROID.txt: the store address of a version's build.
/// </summary>
public class DownloadUrlData
{
    public string Version;
    public string Url;
}
