/// <summary>
/// One line of Map_Info: the map's id, its size in map pixels and its size in 16-pixel blocks.
/// </summary>
public struct sMapData
{
    public string MapId;
    public int Width;
    public int Height;
    public int Block_W;
    public int Block_H;
}
