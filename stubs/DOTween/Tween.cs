// Replacement for the DOTween library, written for this project to run headless.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public enum LoopType { Yoyo }

    /// <summary>
    /// A value moving from its value at start to an end value over a duration, stepped each frame
    /// on scaled time, or unscaled after SetUpdate(true). Killed when it ends (after OnComplete) or
    /// when its target object is destroyed.
    /// </summary>
    public class Tween
    {
        internal object m_target;
        internal float m_duration, m_elapsed;
        internal int m_loops = 1;
        internal bool m_yoyo;
        internal Ease m_ease = Ease.OutQuad;
        internal bool m_unscaled, m_playing = true, m_killed;
        internal TweenCallback m_onUpdate, m_onComplete;
        internal Func<Action<float>> m_setup;
        Action<float> m_apply;

        internal void step(float dt)
        {
            if (m_killed || !m_playing) return;
            UnityEngine.Object o = m_target as UnityEngine.Object;
            if (!ReferenceEquals(o, null) && o == null) { m_killed = true; return; }
            if (m_apply == null) m_apply = m_setup();
            m_elapsed += dt;
            bool end = m_duration <= 0f || (m_loops > 0 && m_elapsed >= m_loops * m_duration);
            int loop;
            float raw;
            if (end) { loop = m_loops > 0 ? m_loops - 1 : 0; raw = 1f; }
            else
            {
                loop = (int)Math.Floor(m_elapsed / m_duration);
                raw = (m_elapsed - loop * m_duration) / m_duration;
            }
            if (m_yoyo && loop % 2 == 1) raw = 1f - raw;
            m_apply(m_ease == Ease.Linear ? raw : 1f - (1f - raw) * (1f - raw));
            if (m_onUpdate != null) m_onUpdate();
            if (end && !m_killed)
            {
                m_killed = true;
                if (m_onComplete != null) m_onComplete();
            }
        }
    }

    /// <summary>Hidden object kept across scenes that steps every tween once per frame.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static TweenRunner s_runner;

        internal static Tween add(Tween tween)
        {
            if (s_runner == null)
            {
                // A runner destroyed by StandIn.reset takes its tweens with it.
                if (!ReferenceEquals(s_runner, null)) s_tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                s_runner = go.AddComponent<TweenRunner>();
            }
            s_tweens.Add(tween);
            return tween;
        }

        internal static void kill(object target)
        {
            foreach (Tween t in s_tweens) if (ReferenceEquals(t.m_target, target)) t.m_killed = true;
        }

        void Update()
        {
            foreach (Tween t in s_tweens.ToArray()) t.step(t.m_unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            s_tweens.RemoveAll(t => t.m_killed);
        }
    }
}
