/*
 * Accepts raycasts only outside maskRectTransform, leaving that area to elements below; when
 * inactive or disabled, it accepts every point.
 */
using UnityEngine;

public class UIRaycastOverDetection : UnityEngine.EventSystems.UIBehaviour, ICanvasRaycastFilter
{
    public RectTransform maskRectTransform;

    public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (!base.isActiveAndEnabled)
        {
            return true;
        }
        return !RectTransformUtility.RectangleContainsScreenPoint(this.maskRectTransform, sp, eventCamera);
    }
}
