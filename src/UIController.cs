using UnityEngine;

/// <summary>
/// A window's controller. Lua gives it what opening, hiding and closing the window do; the window's
/// animation events (through AnimationOnClose) call them at their points, with the arguments the
/// window was opened with.
/// </summary>
public class UIController : MonoBehaviour
{
    public delegate bool OnOpen(object[] args);
    public delegate bool OnClose(object[] args);
    public delegate void OnHide(bool hide);

    public OnOpen onOpen;
    public OnClose onClose;
    public OnHide onHide;
    public object[] args;

    /// <summary>
    /// The open animation starts: the window opens.
    /// </summary>
    public void OnAnimationStart()
    {
        if (onOpen != null)
        {
            onOpen(args);
        }
    }

    /// <summary>
    /// The animation is halfway: the window now covers what is under it, which is hidden.
    /// </summary>
    public void OnAnimationMiddle()
    {
        if (onHide != null)
        {
            onHide(true);
        }
    }

    /// <summary>
    /// The close animation ends: the window closes.
    /// </summary>
    public void OnAnimationClose()
    {
        if (onClose != null)
        {
            onClose(args);
        }
    }
}
