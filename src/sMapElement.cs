/// <summary>
/// One element of a map's element list (Map_Elememt_{id}.Map): its picture, top-left place in map
/// pixels, level, first frame and flags (bit 1 animates, bit 2 loops), and the frame now shown.
/// </summary>
public struct sMapElement
{
    public string AniName;
    public sMapPos Pos;
    public byte Level;
    public byte StartFrame;
    public ushort Flag;
    public byte AniSwitch;
    public byte AutoFrame;
    public int FrameCount;
}
