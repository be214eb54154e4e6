/// <summary>
/// A place on the map: map pixels or block cells, as the caller uses it (x right, y down).
/// </summary>
public struct sMapPos
{
    public int x;
    public int y;
}
