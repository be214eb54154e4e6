/// <summary>
/// One event of a story in Client_EvtExplain, with its explain text.
/// </summary>
public struct sEvtyExplain
{
    public int EvtID;
    public string explain;
}
