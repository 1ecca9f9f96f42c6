using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts a tween from a given value after killing the target's running tweens (their callbacks
/// do not run). onStart runs at once; complete runs when the tween ends. unscaled tweens run on
/// unscaled time, so they play while the game is paused.
/// </summary>
public static class TweenHelper
{
    /// <summary>
    /// Fades the object's CanvasGroup, adding one when it has none.
    /// </summary>
    public static void fadeCanvasGroup(GameObject target, float from, float to, float duration, bool unscaled = false, Ease ease = Ease.Linear, Action onStart = null, Action complete = null)
    {
        fadeCanvasGroup(target != null ? target.getOrAddComponent<CanvasGroup>() : null, from, to, duration, unscaled, ease, onStart, complete);
    }

    public static void fadeCanvasGroup(CanvasGroup target, float from, float to, float duration, bool unscaled = false, Ease ease = Ease.Linear, Action onStart = null, Action complete = null)
    {
        if (target == null)
        {
            NLib.Console.error("fadeCanvasGroup: no target");
            return;
        }

        target.DOKill();
        target.alpha = from;

        if (onStart != null)
        {
            onStart();
        }

        Tween tween = target.DOFade(to, duration).SetUpdate(unscaled).SetEase(ease);
        if (complete != null)
        {
            tween.OnComplete(() => complete());
        }
    }

    public static void moveRectTransform(GameObject target, Vector2 from, Vector2 to, float duration, bool unscaled = false, Ease ease = Ease.Linear)
    {
        moveRectTransform(target != null ? target.GetComponent<RectTransform>() : null, from, to, duration, unscaled, ease);
    }

    public static void moveRectTransform(RectTransform target, Vector2 from, Vector2 to, float duration, bool unscaled = false, Ease ease = Ease.Linear)
    {
        if (target == null)
        {
            NLib.Console.error("moveRectTransform: no target");
            return;
        }

        target.DOKill();
        target.anchoredPosition = from;
        target.DOAnchorPos(to, duration).SetUpdate(unscaled).SetEase(ease);
    }

    public static void fadeTextColor(Text target, Color from, Color to, float duration, bool unscaled = false, Ease ease = Ease.Linear)
    {
        if (target == null)
        {
            NLib.Console.error("fadeTextColor: no target");
            return;
        }

        target.DOKill();
        target.color = from;
        target.DOColor(to, duration).SetUpdate(unscaled).SetEase(ease);
    }
}
