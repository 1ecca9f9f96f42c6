// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Position in the hierarchy. World position is the sum of the local positions up the parents
    /// (parent rotation and scale are not applied); rotation is kept per transform.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition;
        Vector3 m_localScale = Vector3.one;
        Quaternion m_rotation = Quaternion.identity;

        internal Transform() { }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (!ReferenceEquals(t.m_parent, null)) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }

        public void SetParent(Transform parent) { SetParent(parent, true); }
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

        /// <summary>Moves this transform to the end of its parent's children (or of the roots).</summary>
        public void SetAsLastSibling()
        {
            List<Transform> siblings = ReferenceEquals(m_parent, null) ? null : m_parent.m_children;
            if (siblings != null) { siblings.Remove(this); siblings.Add(this); }
            else if (Engine.roots.Remove(m_gameObject)) Engine.roots.Add(m_gameObject);
        }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 position
        {
            get { return ReferenceEquals(m_parent, null) ? m_localPosition : m_parent.position + m_localPosition; }
            set { m_localPosition = ReferenceEquals(m_parent, null) ? value : value - m_parent.position; }
        }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }
        public Quaternion rotation { get { return m_rotation; } set { m_rotation = value; } }
        public Quaternion localRotation { get { return m_rotation; } set { m_rotation = value; } }
        public Vector3 eulerAngles { get { return m_rotation.eulerAngles; } set { m_rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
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
