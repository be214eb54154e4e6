/// <summary>
/// One frame decoded by VelmeNix: its two kind bytes and its body, which VelmeNix hands to
/// onCommand.
/// </summary>
public class Command
{
    public byte mainKind;
    public byte subKind;
    public Packet packet = new Packet();
}
