/// <summary>
/// One record of Client_k7 (string table).
/// </summary>
public struct sStr6byte_Attrib
{
    public string str_memo;
}
