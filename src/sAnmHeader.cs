/// <summary>
/// Head of one animation (one act and direction) in a picture file: its show position, frame
/// interval and frame count.
/// </summary>
public struct sAnmHeader
{
    public int PosX;
    public int PosY;
    public uint Interval;
    public byte FrameCount;
    public sbyte Reserve1;
}
