// Stands in for the Unity engine's RectTransform (written from the game's calls, not Unity's source).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_sizeDelta = new Vector2(100f, 100f);
        internal Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 anchorMin { get { return m_anchorMin; } set { m_anchorMin = value; } }
        public Vector2 anchorMax { get { return m_anchorMax; } set { m_anchorMax = value; } }
        public Vector2 sizeDelta { get { return m_sizeDelta; } set { m_sizeDelta = value; } }
        public Vector2 pivot { get { return m_pivot; } set { m_pivot = value; } }

        // The anchored position is kept as the local position's x and y (anchors taken at the parent's pivot).
        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_localPosition.x, m_localPosition.y); }
            set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
        }

        Vector2 ParentSize()
        {
            RectTransform p = m_parent as RectTransform;
            // A RectTransform with no RectTransform parent gets a zero parent size, so its rect is
            // its sizeDelta alone, even for a canvas root; in Unity a screen-space canvas's root
            // rect is sized to the screen.
            if (p == null) return Vector2.zero;
            Rect r = p.rect;
            return new Vector2(r.width, r.height);
        }

        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize();
                float w = ps.x * (m_anchorMax.x - m_anchorMin.x) + m_sizeDelta.x;
                float h = ps.y * (m_anchorMax.y - m_anchorMin.y) + m_sizeDelta.y;
                return new Rect(-m_pivot.x * w, -m_pivot.y * h, w, h);
            }
        }

        internal override void CopyFrom(Transform o)
        {
            base.CopyFrom(o);
            if (o is RectTransform r)
            {
                m_anchorMin = r.m_anchorMin;
                m_anchorMax = r.m_anchorMax;
                m_sizeDelta = r.m_sizeDelta;
                m_pivot = r.m_pivot;
            }
        }
    }
}
