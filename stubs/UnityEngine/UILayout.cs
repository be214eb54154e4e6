// Unity engine stand-in: UI layout (LayoutElement, the layout groups and their padding, LayoutUtility). Property
// holders: nothing lays the children out; LayoutUtility reads the sizes they ask for.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
    }

    public static class LayoutUtility
    {
        /// <summary>The LayoutElement's preferred width, 0 when it sets none.</summary>
        public static float GetPreferredWidth(RectTransform rect)
        {
            LayoutElement element = rect.GetComponent<LayoutElement>();
            return element != null && element.preferredWidth >= 0 ? element.preferredWidth : 0;
        }

        /// <summary>The LayoutElement's preferred height, 0 when it sets none.</summary>
        public static float GetPreferredHeight(RectTransform rect)
        {
            LayoutElement element = rect.GetComponent<LayoutElement>();
            return element != null && element.preferredHeight >= 0 ? element.preferredHeight : 0;
        }
    }
}
