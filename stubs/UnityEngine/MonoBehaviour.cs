// Stand-in for the Unity engine, written for this project to run headless.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Script base. Awake, OnEnable, Start, Update, OnDisable and OnDestroy are found by name
    /// (private ones too, the most derived declaration first) and called as the engine does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_on, m_started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }

        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.stopCoroutine(routine); }

        /// <summary>Stops only coroutines started by that method's name, and this stand-in starts none by name.</summary>
        public void StopCoroutine(string methodName) { }

        /// <summary>Runs Awake / OnEnable / OnDisable for the current active-and-enabled state.</summary>
        internal void refreshState()
        {
            if (m_destroyed) return;
            bool active = m_gameObject.activeInHierarchy;
            if (active && !m_awoken)
            {
                m_awoken = true;
                Engine.behaviours.Add(this);
                invoke("Awake");
                if (m_destroyed) return;
                active = m_gameObject.activeInHierarchy;
            }
            bool on = active && m_enabled;
            if (on && !m_on) { m_on = true; invoke("OnEnable"); }
            else if (!on && m_on) { m_on = false; invoke("OnDisable"); }
            if (!m_gameObject.activeInHierarchy) Engine.stopCoroutines(this);
        }

        internal void invoke(string method)
        {
            MethodInfo m = Engine.lifeCycleMethod(GetType(), method);
            if (m == null) return;
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }
    }

    /// <summary>Handle of a running coroutine.</summary>
    public sealed class Coroutine
    {
        internal enum Wait { Frame, Scaled, Unscaled }
        internal readonly MonoBehaviour m_owner;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        internal Wait m_wait;
        internal int m_waitFrame;
        internal double m_waitUntil;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_stack.Push(routine);
        }
    }

    /// <summary>Waits that many seconds of scaled time.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    /// <summary>Waits that many seconds of unscaled time.</summary>
    public sealed class WaitForSecondsRealtime
    {
        internal readonly float m_seconds;
        public WaitForSecondsRealtime(float time) { m_seconds = time; }
    }
}
