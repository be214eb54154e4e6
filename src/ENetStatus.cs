/// <summary>
/// The states an AsyncClientSocket goes through, as seen on the main thread: Connect moves it to
/// Connecting, the dispatched connect to Connected, and a dispatched close or error, or Disconnect,
/// back to Disconnected.
/// </summary>
public enum ENetStatus
{
    Disconnected,
    Connecting,
    Connected,
}
