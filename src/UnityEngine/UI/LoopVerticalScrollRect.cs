/*
 * Vertical version of LoopScrollRect. It measures items along the y axis, sets directionSign to -1
 * and decides when items are created or recycled at each end of the content. UpdateItems drives
 * the base class's NewItemAt and DeleteItemAt methods from the view and content bounds, and
 * reports whether anything changed.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// I Infinite Scroll Rect manages the scroll, and reusing of items of loop scroll rect.
    /// </summary>
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51), DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Gets a value indicating whether this component is scrolling.
        /// </summary>
        /// <value><c>true</c> if this component is scrolling; otherwise, <c>false</c>.</value>
        public bool Scrolling
        {
            get { return vScrollingNeeded; }
        }

        protected override float GetSize(RectTransform item)
        {
            // An item takes up its height plus the spacing; under a grid layout every row uses the
            // grid's cell height.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();

            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only a FixedColumnCount grid is supported; other constraints are logged as errors
            // but are still used.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // At the bottom edge, items are added while the view reaches below the content; each
            // NewItemAtEnd returns the height it added, and 0 stops the loop. Example: view min
            // -500, content min -400, 60-unit items: the first item gives a total of 60, -500 <
            // -460 adds another for a total of 120, and -500 < -520 stops.
            if (viewBounds.min.y < contentBounds.min.y)
            {
                float size = NewItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.min.y < contentBounds.min.y - totalSize)
                {
                    size = NewItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // Removal starts only when the content extends past the view by more than
                // threshold, so an item that has just scrolled out of view is not deleted at once.
                float size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.min.y > contentBounds.min.y + threshold + totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }

            // The top edge works the same way, using NewItemAtStart and DeleteItemAtStart.
            if (viewBounds.max.y > contentBounds.max.y)
            {
                float size = NewItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y > contentBounds.max.y + totalSize)
                {
                    size = NewItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                float size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y < contentBounds.max.y - threshold - totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }
            return changed;
        }
    }
}
