/// <summary>
/// Head of one frame picture in a picture file, with its RGBA pixels (4 bytes each, NewWidth by
/// NewHeight) once read; in a ManPicFile the pixels are zlib-packed (ZPicSize bytes at Offset,
/// PicRunLenSize bytes unpacked).
/// </summary>
public struct sPicFileHeader
{
    public string PicName;
    public int XOffset;
    public int YOffset;
    public ushort Width;
    public ushort Height;
    public int SortAdd;
    public uint DrawFlag;
    public int ARGB;
    public byte Alpha;
    public ushort NewWidth;
    public ushort NewHeight;
    public ushort AddX;
    public ushort AddY;
    public uint ZPicSize;
    public uint PicRunLenSize;
    public long Offset;
    public byte[] picdata;
}
