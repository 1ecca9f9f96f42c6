// Replacement for the DOTween library, written for this project to run headless.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Unlike DOTween's shortcuts, which return typed tweeners and whose DOKill takes a complete
    /// flag and returns a count, these return a plain Tween, and DOKill takes no flag and returns
    /// nothing.
    /// </summary>
    public static class ShortcutExtensions
    {
        internal static Tween to(object target, float duration, Func<Action<float>> setup)
        {
            return TweenRunner.add(new Tween { m_target = target, m_duration = duration, m_setup = setup });
        }

        static float lerp(float a, float b, float e) { return a + (b - a) * e; }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return to(target, duration, () => { float s = target.alpha; return e => target.alpha = lerp(s, endValue, e); });
        }

        /// <summary>Fades an Image or a Text.</summary>
        public static Tween DOFade(this Graphic target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.color.a;
                return e => { Color c = target.color; c.a = lerp(s, endValue, e); target.color = c; };
            });
        }

        public static Tween DOColor(this Graphic target, Color endValue, float duration)
        {
            return to(target, duration, () =>
            {
                Color s = target.color;
                return e => target.color = new Color(lerp(s.r, endValue.r, e), lerp(s.g, endValue.g, e), lerp(s.b, endValue.b, e), lerp(s.a, endValue.a, e));
            });
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return to(target, duration, () =>
            {
                Vector2 s = target.anchoredPosition;
                return e => target.anchoredPosition = new Vector2(lerp(s.x, endValue.x, e), lerp(s.y, endValue.y, e));
            });
        }

        public static Tween DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.anchoredPosition.y;
                return e => target.anchoredPosition = new Vector2(target.anchoredPosition.x, lerp(s, endValue, e));
            });
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return to(target, duration, () => { Vector3 s = target.localScale; return e => target.localScale = Vector3.LerpUnclamped(s, endValue, e); });
        }

        /// <summary>Kills the tweens whose target is this component.</summary>
        public static void DOKill(this Component target) { TweenRunner.kill(target); }
    }

    /// <summary>
    /// DOTween's versions are generic and return the caller's own tween type; these always return
    /// Tween.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>true: the tween runs on unscaled time, ignoring Time.timeScale.</summary>
        public static Tween SetUpdate(this Tween t, bool isIndependentUpdate) { t.m_unscaled = isIndependentUpdate; return t; }
        public static Tween SetEase(this Tween t, Ease ease) { t.m_ease = ease; return t; }
        /// <summary>loops -1 repeats forever.</summary>
        public static Tween SetLoops(this Tween t, int loops, LoopType loopType) { t.m_loops = loops; t.m_yoyo = loopType == LoopType.Yoyo; return t; }
        public static Tween OnUpdate(this Tween t, TweenCallback action) { t.m_onUpdate = action; return t; }
        public static Tween OnComplete(this Tween t, TweenCallback action) { t.m_onComplete = action; return t; }
    }
}
