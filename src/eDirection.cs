/// <summary>
/// The eight facings of a character, clockwise from top, then Dir_Max (their count), in the order
/// eDirectionWrap registers them.
/// </summary>
public enum eDirection
{
    top,
    right_top,
    right,
    right_under,
    under,
    left_under,
    left,
    left_top,
    Dir_Max,
}
