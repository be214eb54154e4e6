/// <summary>
/// The state of an asset or bundle request: Free (nothing asked yet), New (asked, not started),
/// Loading, Loaded.
/// </summary>
public enum ELoadState
{
    Free,
    New,
    Loading,
    Loaded,
}
