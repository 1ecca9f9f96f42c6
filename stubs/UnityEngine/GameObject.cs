// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A scene object. Its transform is always a RectTransform. A placeholder object (built for an
    /// absent asset) adds a component on GetComponent when it has none of that type.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true, m_kept, m_asset, m_placeholder;
        readonly RectTransform m_transform;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            m_asset = asset;
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (!asset) Engine.roots.Add(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy
        {
            get
            {
                // A destroyed object reads as inactive here. Unity instead throws
                // MissingReferenceException when a destroyed GameObject is accessed.
                if (m_destroyed || !m_active) return false;
                Transform p = m_transform.m_parent;
                return ReferenceEquals(p, null) ? !m_asset : p.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            m_active = value;
            Engine.refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (!Engine.canAdd(componentType)) throw new ArgumentException("Cannot add a component of type " + componentType);
            Component c;
            Engine.building++;
            try { c = Engine.addComponent(this, componentType, 0, null); }
            finally { Engine.building--; }
            Engine.refresh(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            if (m_placeholder && !m_destroyed && Engine.canAdd(type)) return AddComponent(type);
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Engine.collect(this, includeInactive, list);
            return list.ToArray();
        }
    }
}
