/// <summary>
/// The version a build is for, as the download server names its folder.
/// </summary>
public enum EVersionForUrl
{
    TW,
}
