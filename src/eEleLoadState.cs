/// <summary>
/// Load state of one map element's pictures.
/// </summary>
public enum eEleLoadState
{
    None,
    Loading,
    LoadOver,
}
