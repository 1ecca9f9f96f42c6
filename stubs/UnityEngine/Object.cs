// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object. A destroyed object compares equal to null ("fake null").</summary>
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public override string ToString() { return name; }
        internal Object MemberwiseCloneObject() { return (Object)MemberwiseClone(); }

        static bool dead(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool x = dead(a), y = dead(b);
            return (x || y) ? (x && y) : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !dead(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && m_destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Takes effect at the end of the current frame (or of the next one, if called between frames).</summary>
        public static void Destroy(Object obj) { if (!dead(obj)) Engine.destroyLater(obj); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.instantiate(original, parent); }

        /// <summary>Keeps the root of the target's hierarchy across SceneManager.LoadScene.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = Engine.gameObjectOf(target);
            if (!dead(go)) go.transform.root.gameObject.m_kept = true;
        }

        /// <summary>The first live component (or GameObject) of type T on an active object, in hierarchy order.</summary>
        public static T FindObjectOfType<T>() where T : Object { return (T)Engine.find(typeof(T)); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public readonly float height;
        public SpaceAttribute() { height = 8f; }
        public SpaceAttribute(float height) { this.height = height; }
    }
}
