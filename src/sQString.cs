/// <summary>
/// NPC talk handed back by a script; Event_Data keeps a field of it and reads none of its members.
/// </summary>
public struct sQString
{
}
