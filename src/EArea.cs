/// <summary>
/// The area a build is for; Packet picks the system text encoding by it.
/// </summary>
public enum EArea
{
    TW,     //Taiwan & English: big5
    CN,     //China: gb2312
}
