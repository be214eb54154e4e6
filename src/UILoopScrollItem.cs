/*
 * Passes a cell's data index and RectTransform to the nearest UILoopScrollRect found from its
 * parent upward whenever ScrollCellIndex is invoked on it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LayoutElement))]
public class UILoopScrollItem : MonoBehaviour {

    private RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void ScrollCellIndex(int idx)
    {
        var loopScrollRect = transform.parent.GetComponentInParent<UILoopScrollRect>();
        loopScrollRect.OnItemChange(idx, rectTransform);
    }
}
