// Stand-in for the Unity engine, written for this project to run headless.
using System;

namespace UnityEngine
{
    /// <summary>Base of every engine object. A destroyed object compares equal to null ("fake null").</summary>
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool dead(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool x = dead(a), y = dead(b);
            return (x || y) ? (x && y) : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && m_destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Takes effect at the end of the current frame (or of the next one, if called between frames).</summary>
        public static void Destroy(GameObject obj) { if (!dead(obj)) Engine.destroyLater(obj); }

        public static GameObject Instantiate(GameObject original, Transform parent) { return Engine.instantiate(original, parent); }

        /// <summary>Keeps the (root) object across SceneManager.LoadScene.</summary>
        public static void DontDestroyOnLoad(GameObject target) { if (!dead(target)) target.m_kept = true; }

        /// <summary>The first live component (or GameObject) of type T on an active object, in hierarchy order.</summary>
        public static T FindObjectOfType<T>() where T : Object { return (T)Engine.find(typeof(T)); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { }
}
