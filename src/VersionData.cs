/// <summary>
/// One entry of ResourcePath_ANDROID.txt: the resource version (DataVer) for a build (ExeVer).
/// </summary>
public class VersionData
{
    public string ExeVer;
    public string DataVer;
}
