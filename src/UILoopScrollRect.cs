/*
 * Wraps a LoopVerticalScrollRect for Lua: it forwards cell updates, reports reaching either end,
 * and defers count resets and refreshes to LateUpdate. A reset that is forced, or made while the
 * list is not scrolling or is at the top, refills from the first cell and fires the edge
 * callbacks. Any other reset waits and refreshes cells on the next scroll movement. Initialize
 * must run before Reset, since that is where the scroll rect is fetched.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class UILoopScrollRect : MonoBehaviour
{
    private static readonly float Deviation = 0.01f;

    private LuaFunction onItemChange;
    private LuaFunction onTopping;
    private LuaFunction onBottom;

    private LoopVerticalScrollRect loopVerticalScrollRect;
    private bool reset;
    private bool force;
    private bool refresh;
    private bool waitRefresh;

    public void Initialize(bool reverseDirection, LuaFunction onItemChange, LuaFunction onTopping, LuaFunction onBottom = null)
    {
        this.onItemChange = onItemChange;
        this.onTopping = onTopping;
        this.onBottom = onBottom;

        loopVerticalScrollRect = GetComponent<LoopVerticalScrollRect>();
        loopVerticalScrollRect.reverseDirection = reverseDirection;

        loopVerticalScrollRect.onValueChanged.AddListener(position =>
        {
            // Deferred refreshes and edge callbacks happen only while Scrolling is true.
            if (loopVerticalScrollRect.Scrolling == false)
            { return; }

            if (this.waitRefresh)
            {
                this.waitRefresh = false;
                loopVerticalScrollRect.RefreshCells();
            }

            if (Topping(position.y) && this.onTopping != null)
            { this.onTopping.Call(); }
            if (Bottom(position.y) && this.onBottom != null)
            { this.onBottom.Call(); }
        });
    }

    public void Reset(int totalCount, bool force)
    {
        reset = true;
        // A true force is kept; otherwise force is set when the list is not scrolling or sits at
        // the top edge.
        this.force = force ? true : loopVerticalScrollRect.Scrolling == false || Topping(loopVerticalScrollRect.normalizedPosition.y);
        loopVerticalScrollRect.totalCount = totalCount;
    }

    public void Refresh()
    {
        refresh = true;
    }

    internal void OnItemChange(int dataIndex, RectTransform item)
    {
        if (onItemChange != null)
        { onItemChange.Call(dataIndex, item); }
    }

    /// <summary>
    /// reverseDirection swaps which end of the normalized value counts as the top.
    /// </summary>
    private bool Topping(float value)
    {
        return loopVerticalScrollRect.reverseDirection ? OnBottom(value) : OnTop(value);
    }

    private bool Bottom(float value)
    {
        return loopVerticalScrollRect.reverseDirection ? OnTop(value) : OnBottom(value);
    }

    private bool OnTop(float value)
    {
        if (value < Deviation) { return true; }
        return false;
    }

    /// <summary>
    /// True once value is at least 0.99 or at most -1.01, e.g. 0.995 + 0.01 = 1.005 counts as the
    /// bottom; OnTop is true below 0.01.
    /// </summary>
    private bool OnBottom(float value)
    {
        if (Mathf.Abs(value + Deviation) >= 1) { return true; }
        return false;
    }

    void LateUpdate()
    {

        if (refresh)
        {
            refresh = false;
            loopVerticalScrollRect.RefreshCells();
        }

        if (reset)
        {
            reset = false;
            if (force)
            {
                force = false;
                loopVerticalScrollRect.RefillCells(0);
                if (onTopping != null)
                {
                    onTopping.Call();
                }
                // After the refill, onBottom also fires when the list is not scrolling or already
                // sits at the bottom.
                if (loopVerticalScrollRect.Scrolling == false || Bottom(loopVerticalScrollRect.normalizedPosition.y))
                {
                    if (onBottom != null)
                    {
                        onBottom.Call();
                    }
                }
            }
            else
            {
                waitRefresh = true;
            }
        }
    }
}
