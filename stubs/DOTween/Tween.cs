// Replacement for the DOTween library, written for this project to run headless.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack }

    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// A value moving from its value at start (after the delay) to an end value over a duration,
    /// stepped each frame on scaled time, or unscaled after SetUpdate(true). Killed when it ends
    /// (after OnComplete) or when its target object is destroyed.
    /// </summary>
    public abstract class Tween
    {
        internal object m_target;
        internal float m_duration, m_delayLeft, m_elapsed;
        internal int m_loops = 1;
        internal LoopType m_loopType = LoopType.Restart;
        internal Ease m_ease = Ease.OutQuad;
        internal bool m_unscaled, m_playing = true, m_started, m_killed;
        internal TweenCallback m_onStart, m_onUpdate, m_onComplete;
        internal Func<Action<float>> m_setup;
        Action<float> m_apply;

        public bool IsActive() { return !m_killed; }
        public bool IsPlaying() { return !m_killed && m_playing; }

        /// <summary>Stops the tween; with complete, it first jumps to its end and runs OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (m_killed) return;
            if (complete)
            {
                start();
                int last = m_loops < 0 ? 0 : Math.Max(m_loops, 1) - 1;
                m_apply(m_loopType == LoopType.Yoyo && last % 2 == 1 ? 0f : 1f);
                m_killed = true;
                if (m_onComplete != null) m_onComplete();
            }
            m_killed = true;
        }

        void start()
        {
            if (m_started) return;
            m_started = true;
            m_apply = m_setup();
        }

        internal void step(float dt)
        {
            if (m_killed || !m_playing) return;
            UnityEngine.Object o = m_target as UnityEngine.Object;
            if (!ReferenceEquals(o, null) && o == null) { m_killed = true; return; }
            if (m_delayLeft > 0f)
            {
                m_delayLeft -= dt;
                if (m_delayLeft > 0f) return;
                dt = -m_delayLeft;
                m_delayLeft = 0f;
            }
            if (!m_started)
            {
                start();
                if (m_onStart != null) m_onStart();
                if (m_killed) return;
            }
            m_elapsed += dt;
            int loops = m_loops == 0 ? 1 : m_loops;
            bool end = m_duration <= 0f || (loops > 0 && m_elapsed >= loops * m_duration);
            int loop;
            float raw;
            if (end) { loop = loops > 0 ? loops - 1 : 0; raw = 1f; }
            else
            {
                loop = (int)Math.Floor(m_elapsed / m_duration);
                raw = (m_elapsed - loop * m_duration) / m_duration;
            }
            if (m_loopType == LoopType.Yoyo && loop % 2 == 1) raw = 1f - raw;
            m_apply(EaseFunctions.evaluate(m_ease, raw));
            if (m_onUpdate != null) m_onUpdate();
            if (end && !m_killed)
            {
                m_killed = true;
                if (m_onComplete != null) m_onComplete();
            }
        }
    }

    public class Tweener : Tween { }

    internal static class EaseFunctions
    {
        const double c1 = 1.70158, c3 = c1 + 1;

        internal static float evaluate(Ease ease, float t)
        {
            double x = t;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return (float)(1 - Math.Cos(x * Math.PI / 2));
                case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * x) - 1) / 2);
                case Ease.InQuad: return (float)(x * x);
                case Ease.InOutQuad: return (float)(x < 0.5 ? 2 * x * x : 1 - Math.Pow(-2 * x + 2, 2) / 2);
                case Ease.InCubic: return (float)(x * x * x);
                case Ease.OutCubic: return (float)(1 - Math.Pow(1 - x, 3));
                case Ease.InOutCubic: return (float)(x < 0.5 ? 4 * x * x * x : 1 - Math.Pow(-2 * x + 2, 3) / 2);
                case Ease.InBack: return (float)(c3 * x * x * x - c1 * x * x);
                case Ease.OutBack: return (float)(1 + c3 * Math.Pow(x - 1, 3) + c1 * Math.Pow(x - 1, 2));
                default: return (float)(1 - (1 - x) * (1 - x)); // OutQuad, the default ease
            }
        }
    }

    /// <summary>Hidden object kept across scenes that steps every tween once per frame.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static TweenRunner s_runner;

        internal static T add<T>(T tween) where T : Tween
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

        internal static int kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in s_tweens.ToArray())
                if (!t.m_killed && ReferenceEquals(t.m_target, target)) { t.Kill(complete); count++; }
            return count;
        }

        void Update()
        {
            foreach (Tween t in s_tweens.ToArray()) t.step(t.m_unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
            s_tweens.RemoveAll(t => t.m_killed);
        }
    }
}
