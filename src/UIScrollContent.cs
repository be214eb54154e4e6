using UnityEngine;

/// <summary>
/// The scroll content's callbacks that Lua gives: items made, an item shown for a data index
/// (answering whether it took it), and the root item changed.
/// </summary>
public class UIScrollContent
{
    public delegate void OnInitialize(RectTransform[] items);
    public delegate bool OnItemChange(int itemIndex, int dataIndex);
    public delegate void OnRootChange(int index);
}
