/// <summary>
/// One part (frame picture) of a map element, as its .bytes record gives it.
/// </summary>
public struct sElementInfo
{
    public string EleName;
    public int XOffSet;
    public int YOffSet;
    public int SortAdd;
    public uint DrawFlag;
    public int ARGB;
}
