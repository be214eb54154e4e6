// Unity engine stand-in: Canvas, a property holder. Adding one gives its object a RectTransform.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public Camera worldCamera { get; set; }
    }
}
