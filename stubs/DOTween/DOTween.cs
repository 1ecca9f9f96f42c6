// Replacement for the DOTween library, written for this project to run headless.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Kills the tweens of that target (completing them first if asked); returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false) { return TweenRunner.kill(targetOrId, complete); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return ShortcutExtensions.to(null, duration, () => { float s = getter(); return e => setter(s + (endValue - s) * e); });
        }
    }

    public static class ShortcutExtensions
    {
        internal static Tweener to(object target, float duration, Func<Action<float>> setup)
        {
            return TweenRunner.add(new Tweener { m_target = target, m_duration = duration, m_setup = setup });
        }

        static float lerp(float a, float b, float e) { return a + (b - a) * e; }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return to(target, duration, () => { float s = target.alpha; return e => target.alpha = lerp(s, endValue, e); });
        }

        /// <summary>Fades an Image or a Text.</summary>
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.color.a;
                return e => { Color c = target.color; c.a = lerp(s, endValue, e); target.color = c; };
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return to(target, duration, () => { Color s = target.color; return e => target.color = Color.LerpUnclamped(s, endValue, e); });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return to(target, duration, () => { Vector2 s = target.anchoredPosition; return e => target.anchoredPosition = s + (endValue - s) * e; });
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.anchoredPosition.x;
                return e => target.anchoredPosition = new Vector2(lerp(s, endValue, e), target.anchoredPosition.y);
            });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.anchoredPosition.y;
                return e => target.anchoredPosition = new Vector2(target.anchoredPosition.x, lerp(s, endValue, e));
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return to(target, duration, () => { Vector3 s = target.localScale; return e => target.localScale = Vector3.LerpUnclamped(s, endValue, e); });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return to(target, duration, () => { Vector3 s = target.position; return e => target.position = Vector3.LerpUnclamped(s, endValue, e); });
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return to(target, duration, () =>
            {
                float s = target.position.x;
                return e => { Vector3 p = target.position; p.x = lerp(s, endValue, e); target.position = p; };
            });
        }

        /// <summary>Kills the tweens whose target is this component.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>true: the tween runs on unscaled time, ignoring Time.timeScale.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.m_unscaled = isIndependentUpdate; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_ease = ease; return t; }
        /// <summary>loops -1 repeats forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_loops = loops; t.m_loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_delayLeft = delay; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.m_onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.m_onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.m_playing = false; return t; }
        public static T Play<T>(this T t) where T : Tween { t.m_playing = true; return t; }
    }
}
