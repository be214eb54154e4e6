// Unity engine stand-in: ICanvasRaycastFilter and RectTransformUtility. UI objects stand in screen
// coordinates, as EventSystem.RaycastAll takes them, so a camera changes nothing here.
namespace UnityEngine
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return rect.WorldRect().Contains(screenPoint);
        }
    }
}
