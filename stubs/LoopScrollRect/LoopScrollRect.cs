// Replacement for the LoopScrollRect asset (third-party, not served): a list of totalCount items of
// which only those in view exist. Items are made from itemPrefab under content and recycled: an item
// that leaves the view goes back to a pool, and an item that comes in is sent "ScrollCellIndex" with
// its index. A subclass (LoopVerticalScrollRect) gives the axis and decides, in UpdateItems, where to
// add or drop items. Distances run along the list from its first item ("flow"): the view spans 0 to
// its size, the content starts at -offset. A drag (OnDrag) moves the content, clamped at both ends;
// onValueChanged tells normalizedPosition (0 with the first item at the start of the view, 1 with the
// last at its end) in the LateUpdate after the content moved.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour, IDragHandler
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public GameObject itemPrefab;
        public RectTransform content;
        public int totalCount;
        public bool reverseDirection;
        public float spacing;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        protected int itemTypeStart;
        protected int itemTypeEnd;
        protected float threshold;
        protected int directionSign;
        protected GridLayoutGroup m_GridLayout;

        readonly List<RectTransform> items = new List<RectTransform>();
        readonly Stack<RectTransform> pool = new Stack<RectTransform>();
        float offset;
        Vector2 reported;

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        protected virtual void Awake()
        {
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
        }

        protected float contentSpacing { get { return m_GridLayout != null ? GetDimension(m_GridLayout.spacing) : spacing; } }

        protected bool vScrollingNeeded { get { return ContentSize() > ViewSize() + 0.01f; } }

        public Vector2 normalizedPosition
        {
            get
            {
                int rows = (items.Count + Columns - 1) / Columns;
                float average = rows > 0 ? ContentSize() / rows : 0;
                float range = average * ((totalCount + Columns - 1) / Columns) - ViewSize();
                return GetVector(range > 0 ? (itemTypeStart / Columns * average + offset) / range : 0);
            }
        }

        /// <summary>Items per row: the grid's fixed column count, else one.</summary>
        int Columns { get { return m_GridLayout != null ? Mathf.Max(1, m_GridLayout.constraintCount) : 1; } }

        float ViewSize() { return GetDimension(((RectTransform)transform).rect.size); }

        float ContentSize()
        {
            float size = 0;
            for (int i = 0; i < items.Count; i += Columns) size += GetSize(items[i]);
            return size;
        }

        /// <summary>Drops every item and fills the view again from the row of startItem.</summary>
        public void RefillCells(int startItem = 0)
        {
            while (items.Count > 0) Recycle(items.Count - 1);
            itemTypeStart = itemTypeEnd = Mathf.Clamp(startItem, 0, Mathf.Max(0, totalCount - 1)) / Columns * Columns;
            offset = 0;
            UpdateBounds();
        }

        /// <summary>Sends every item its index again; items past totalCount go back to the pool.</summary>
        public void RefreshCells()
        {
            itemTypeEnd = itemTypeStart;
            foreach (RectTransform item in items.ToArray())
            {
                if (itemTypeEnd < totalCount)
                {
                    item.SendMessage("ScrollCellIndex", itemTypeEnd);
                    itemTypeEnd++;
                }
                else
                {
                    Recycle(items.IndexOf(item));
                }
            }
            UpdateBounds();
        }

        public void OnDrag(PointerEventData eventData)
        {
            offset += GetDimension(eventData.delta) * (reverseDirection ? 1 : -1) * directionSign;
            UpdateBounds();
        }

        protected virtual void LateUpdate()
        {
            UpdateBounds();
            Vector2 position = new Vector2(itemTypeStart, offset);
            if (position != reported)
            {
                reported = position;
                onValueChanged.Invoke(normalizedPosition);
            }
        }

        /// <summary>Adds and drops items until the content covers the view, holding the content within both ends of the list.</summary>
        void UpdateBounds()
        {
            for (int i = 0; i < 1000; i++)
            {
                float view = ViewSize(), clamped = offset;
                if (itemTypeEnd >= totalCount) clamped = Mathf.Min(clamped, ContentSize() - view);
                if (itemTypeStart == 0) clamped = Mathf.Max(clamped, 0);
                bool moved = clamped != offset;
                offset = clamped;
                float size = ContentSize();
                if (!UpdateItems(new Bounds(GetVector(-view / 2), GetVector(view)), new Bounds(GetVector(offset - size / 2), GetVector(size))) && !moved) return;
            }
        }

        RectTransform NewItem(int index, bool atStart)
        {
            RectTransform item = pool.Count > 0 ? pool.Pop() : (RectTransform)Instantiate(itemPrefab).transform;
            item.SetParent(content, false);
            item.gameObject.SetActive(true);
            if (atStart)
            {
                item.SetAsFirstSibling();
                items.Insert(0, item);
            }
            else
            {
                item.SetAsLastSibling();
                items.Add(item);
            }
            item.SendMessage("ScrollCellIndex", index);
            return item;
        }

        void Recycle(int i)
        {
            RectTransform item = items[i];
            items.RemoveAt(i);
            item.gameObject.SetActive(false);
            item.SetParent(transform, false);
            pool.Push(item);
        }

        /// <summary>Adds the next row after the last item; returns its size (0 at the end of the list).</summary>
        protected float NewItemAtEnd()
        {
            float size = 0;
            for (int i = itemTypeEnd % Columns; i < Columns && itemTypeEnd < totalCount; i++)
            {
                size = Mathf.Max(size, GetSize(NewItem(itemTypeEnd, false)));
                itemTypeEnd++;
            }
            threshold = Mathf.Max(threshold, size * 1.5f);
            return size;
        }

        /// <summary>Adds the row before the first item, moving the content so the others stay in place; returns its size.</summary>
        protected float NewItemAtStart()
        {
            float size = 0;
            for (int i = 0; i < Columns && itemTypeStart > 0; i++)
            {
                itemTypeStart--;
                size = Mathf.Max(size, GetSize(NewItem(itemTypeStart, true)));
            }
            offset += size;
            threshold = Mathf.Max(threshold, size * 1.5f);
            return size;
        }

        /// <summary>Drops the first row, moving the content so the others stay in place; returns its size.</summary>
        protected float DeleteItemAtStart()
        {
            float size = 0;
            for (int i = 0; i < Columns && items.Count > 0; i++)
            {
                size = Mathf.Max(size, GetSize(items[0]));
                Recycle(0);
                itemTypeStart++;
            }
            offset -= size;
            return size;
        }

        /// <summary>Drops the last row; returns its size.</summary>
        protected float DeleteItemAtEnd()
        {
            float size = 0;
            int count = (itemTypeEnd - itemTypeStart) % Columns;
            for (int i = 0; i < (count == 0 ? Columns : count) && items.Count > 0; i++)
            {
                size = Mathf.Max(size, GetSize(items[items.Count - 1]));
                Recycle(items.Count - 1);
                itemTypeEnd--;
            }
            return size;
        }
    }
}
