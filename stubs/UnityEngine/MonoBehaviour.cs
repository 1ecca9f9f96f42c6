// Stand-in for the Unity engine, written for this project to run headless.
using System;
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

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine, null); }

        /// <summary>Starts the method of that name; only such coroutines stop with StopCoroutine(string).</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.findMethod(GetType(), methodName);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
                return null;
            }
            return Engine.startCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.stopCoroutine(routine); }
        public void StopCoroutine(string methodName) { Engine.stopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Engine.stopCoroutines(this, null); }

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
            if (!m_gameObject.activeInHierarchy) Engine.stopCoroutines(this, null);
        }

        internal void invoke(string method)
        {
            MethodInfo m = Engine.lifeCycleMethod(GetType(), method);
            if (m == null) return;
            try
            {
                object r = m.Invoke(this, null);
                IEnumerator routine = r as IEnumerator;
                if (routine != null) StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }
    }

    public class YieldInstruction { }

    /// <summary>Handle of a running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Scaled, Unscaled, Routine }
        internal readonly MonoBehaviour m_owner;
        internal readonly string m_name;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done, m_released;
        internal Wait m_wait;
        internal int m_waitFrame;
        internal double m_waitUntil;
        internal Coroutine m_waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            m_owner = owner;
            m_name = name;
            m_stack.Push(routine);
        }
    }

    /// <summary>Waits that many seconds of scaled time.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    /// <summary>Waits that many seconds of unscaled time.</summary>
    public class WaitForSecondsRealtime
    {
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
    }
}
