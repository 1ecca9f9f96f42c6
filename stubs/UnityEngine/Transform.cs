// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position in the hierarchy. World position is the sum of the local positions up the parents
    /// (parent rotation and scale are not applied); rotation is kept per transform.
    /// </summary>
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition;
        Vector3 m_localScale = Vector3.one;
        Quaternion m_rotation;

        internal Transform() { }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!ReferenceEquals(parent, null) && parent.m_destroyed) parent = null;
            if (ReferenceEquals(parent, m_parent)) return;
            for (Transform t = parent; !ReferenceEquals(t, null); t = t.m_parent)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("A transform cannot be its own ancestor");
            Vector3 world = position;
            if (ReferenceEquals(m_parent, null)) Engine.roots.Remove(m_gameObject);
            else m_parent.m_children.Remove(this);
            m_parent = parent;
            if (ReferenceEquals(parent, null)) { if (!m_gameObject.m_asset) Engine.roots.Add(m_gameObject); }
            else parent.m_children.Add(this);
            if (worldPositionStays) position = world;
            Engine.refresh(m_gameObject);
        }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 position
        {
            get { return ReferenceEquals(m_parent, null) ? m_localPosition : m_parent.position + m_localPosition; }
            set { m_localPosition = ReferenceEquals(m_parent, null) ? value : value - m_parent.position; }
        }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Quaternion rotation { get { return m_rotation; } set { m_rotation = value; } }
    }

    /// <summary>anchoredPosition is the local position's x and y (anchors at the parent's centre).</summary>
    public sealed class RectTransform : Transform
    {
        internal RectTransform() { }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }
}
