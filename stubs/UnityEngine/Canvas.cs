// Unity engine stand-in: Canvas, a property holder. Adding one gives its object a RectTransform.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();

        /// <summary>Nothing is laid out in the stand-in, so there is nothing to bring up to date.</summary>
        public static void ForceUpdateCanvases() { }

        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
    }
}
