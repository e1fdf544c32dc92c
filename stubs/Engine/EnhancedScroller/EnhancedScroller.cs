// Stands in for the EnhancedScroller list plug-in (namespace EnhancedUI.EnhancedScroller), written from the game's
// calls: a scroll list that asks its delegate how many cells there are and has it build each cell view.
// ReloadData builds the cells of every data item at once (as if all were in view): the previous cell views are
// recycled (deactivated and kept for reuse), then the delegate's GetCellView is called for each index and the
// scroller records the view's dataIndex/cellIndex and activates it. GetCellView(prefab) hands back a recycled
// view of that prefab or a new copy of it under the scroller's container. Nothing is drawn or scrolled on screen;
// the scroll position is a number kept in step with the cell sizes the delegate gives.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public delegate void CellViewVisibilityChangedDelegate(EnhancedScrollerCellView cellView);
    public delegate void ScrollerScrolledDelegate(EnhancedScroller scroller, Vector2 val, float scrollPosition);

    /// <summary>One cell of a list; the game's list items derive from it.</summary>
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>Names the kind of cell; views are recycled per prefab.</summary>
        public string cellIdentifier;
        [NonSerialized] public int cellIndex;
        [NonSerialized] public int dataIndex;
        [NonSerialized] public bool active;

        /// <summary>Called by RefreshActiveCellViews for every active cell.</summary>
        public virtual void RefreshCellView() { }
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum ScrollDirectionEnum { Vertical, Horizontal }

        public enum TweenType
        {
            immediate, linear, spring, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic,
            easeInOutCubic, easeInSine, easeOutSine, easeInOutSine
        }

        public ScrollDirectionEnum scrollDirection = ScrollDirectionEnum.Vertical;
        public float spacing;

        /// <summary>Raised when a cell view is activated or recycled.</summary>
        public CellViewVisibilityChangedDelegate cellViewVisibilityChanged;
        /// <summary>Raised when the scroll position changes.</summary>
        public ScrollerScrolledDelegate scrollerScrolled;

        IEnhancedScrollerDelegate m_delegate;
        bool m_reloadPending;
        float m_scrollPosition;
        Transform m_container;
        readonly List<EnhancedScrollerCellView> m_active = new List<EnhancedScrollerCellView>();
        readonly List<KeyValuePair<EnhancedScrollerCellView, EnhancedScrollerCellView>> m_recycled =
            new List<KeyValuePair<EnhancedScrollerCellView, EnhancedScrollerCellView>>();
        readonly Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView> m_prefabOf =
            new Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView>();
        readonly List<float> m_sizes = new List<float>();

        /// <summary>The list's data source. Setting it reloads the list at the scroller's next Update unless
        /// ReloadData runs first.</summary>
        public IEnhancedScrollerDelegate Delegate
        {
            get { return m_delegate; }
            set { m_delegate = value; m_reloadPending = true; }
        }

        public ScrollRect ScrollRect { get { return GetComponent<ScrollRect>(); } }

        /// <summary>The object the cell views are placed under: the ScrollRect's content, or a child "Container".</summary>
        public Transform Container
        {
            get
            {
                if (m_container == null)
                {
                    ScrollRect sr = ScrollRect;
                    if (sr != null && sr.content != null) m_container = sr.content;
                    else
                    {
                        GameObject go = new GameObject("Container", typeof(RectTransform));
                        go.transform.SetParent(transform, false);
                        m_container = go.transform;
                        if (sr != null) sr.content = go.transform as RectTransform;
                    }
                }
                return m_container;
            }
        }

        public int NumberOfCells { get { return m_delegate != null ? m_delegate.GetNumberOfCells(this) : 0; } }

        /// <summary>The cell views now shown, in data order.</summary>
        public List<EnhancedScrollerCellView> ActiveCellViews { get { return new List<EnhancedScrollerCellView>(m_active); } }

        float ViewportSize
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                if (rt == null) return 0f;
                return scrollDirection == ScrollDirectionEnum.Vertical ? rt.rect.height : rt.rect.width;
            }
        }

        float ContentSize
        {
            get
            {
                float total = 0f;
                for (int i = 0; i < m_sizes.Count; i++) total += m_sizes[i] + (i > 0 ? spacing : 0f);
                return total;
            }
        }

        /// <summary>How far the list can scroll (content size beyond the viewport).</summary>
        public float ScrollSize { get { return Mathf.Max(0f, ContentSize - ViewportSize); } }

        public float ScrollPosition
        {
            get { return m_scrollPosition; }
            set
            {
                float v = Mathf.Clamp(value, 0f, ScrollSize);
                if (v == m_scrollPosition) return;
                m_scrollPosition = v;
                ScrollRect sr = ScrollRect;
                float n = NormalizedScrollPosition;
                if (sr != null)
                {
                    if (scrollDirection == ScrollDirectionEnum.Vertical) sr.verticalNormalizedPosition = 1f - n;
                    else sr.horizontalNormalizedPosition = n;
                }
                scrollerScrolled?.Invoke(this, sr != null ? sr.normalizedPosition : Vector2.zero, m_scrollPosition);
            }
        }

        /// <summary>Scroll position from 0 (start) to 1 (end).</summary>
        public float NormalizedScrollPosition
        {
            get { float size = ScrollSize; return size > 0f ? m_scrollPosition / size : 0f; }
            set { ScrollPosition = Mathf.Clamp01(value) * ScrollSize; }
        }

        /// <summary>Rebuilds every cell through the delegate and scrolls to scrollPositionFactor (0..1).</summary>
        public void ReloadData(float scrollPositionFactor = 0f)
        {
            m_reloadPending = false;
            foreach (EnhancedScrollerCellView cv in m_active.ToArray()) Recycle(cv);
            m_active.Clear();
            m_sizes.Clear();
            if (m_delegate == null) return;

            int count = m_delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++) m_sizes.Add(m_delegate.GetCellViewSize(this, i));
            for (int i = 0; i < count; i++)
            {
                EnhancedScrollerCellView cv = m_delegate.GetCellView(this, i, i);
                if (cv == null) continue;
                cv.dataIndex = i;
                cv.cellIndex = i;
                cv.active = true;
                if (cv.transform.parent != Container) cv.transform.SetParent(Container, false);
                cv.transform.SetAsLastSibling();
                if (!cv.gameObject.activeSelf) cv.gameObject.SetActive(true);
                m_active.Add(cv);
                cellViewVisibilityChanged?.Invoke(cv);
            }
            m_scrollPosition = -1f;
            NormalizedScrollPosition = scrollPositionFactor;
        }

        /// <summary>Calls RefreshCellView on every active cell view.</summary>
        public void RefreshActiveCellViews()
        {
            foreach (EnhancedScrollerCellView cv in m_active.ToArray())
                if (cv != null) cv.RefreshCellView();
        }

        /// <summary>A recycled view of cellPrefab, or a new copy of it under the container.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            if (cellPrefab == null) throw new ArgumentNullException("cellPrefab", "EnhancedScroller.GetCellView needs a cell prefab");
            for (int i = 0; i < m_recycled.Count; i++)
            {
                if (m_recycled[i].Key != cellPrefab) continue;
                EnhancedScrollerCellView reused = m_recycled[i].Value;
                m_recycled.RemoveAt(i);
                if (reused == null) { i--; continue; }
                return reused;
            }
            EnhancedScrollerCellView cv = Instantiate(cellPrefab, Container, false);
            cv.name = cellPrefab.name;
            m_prefabOf[cv] = cellPrefab;
            return cv;
        }

        /// <summary>Scrolls so that the cell of dataIndex sits at scrollerOffset (0..1 of the viewport), moved by
        /// cellOffset (0..1 of the cell); the scroll happens at once whatever the tween, then jumpComplete runs.</summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            if (m_sizes.Count > 0)
            {
                dataIndex = Mathf.Clamp(dataIndex, 0, m_sizes.Count - 1);
                float pos = 0f;
                for (int i = 0; i < dataIndex; i++) pos += m_sizes[i] + spacing;
                if (!useSpacing && dataIndex > 0) pos -= spacing;
                pos += cellOffset * m_sizes[dataIndex] - scrollerOffset * ViewportSize;
                ScrollPosition = pos;
            }
            jumpComplete?.Invoke();
        }

        void Recycle(EnhancedScrollerCellView cv)
        {
            if (cv == null) return;
            cv.active = false;
            if (cv.gameObject.activeSelf) cv.gameObject.SetActive(false);
            cellViewVisibilityChanged?.Invoke(cv);
            EnhancedScrollerCellView prefab;
            if (m_prefabOf.TryGetValue(cv, out prefab))
                m_recycled.Add(new KeyValuePair<EnhancedScrollerCellView, EnhancedScrollerCellView>(prefab, cv));
        }

        void Update()
        {
            if (m_reloadPending && m_delegate != null) ReloadData(NormalizedScrollPosition);
        }
    }
}
