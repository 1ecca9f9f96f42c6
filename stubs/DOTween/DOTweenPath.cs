// Replacement for the DOTween library (its path component), written for this project to run headless.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Moves its transform's local position from where it is through the waypoints (local to the
    /// parent) at constant speed over duration. The tween is made paused in Awake; DOPlay starts it.
    /// </summary>
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1f;
        public List<Vector3> waypoints = new List<Vector3>();
        public Tween tween;

        void Awake()
        {
            tween = ShortcutExtensions.to(transform, duration, () =>
            {
                var points = new List<Vector3> { transform.localPosition };
                points.AddRange(waypoints);
                return e => transform.localPosition = pointAt(points, e);
            });
            tween.m_playing = false;
        }

        static Vector3 pointAt(List<Vector3> points, float e)
        {
            float total = 0f;
            for (int i = 1; i < points.Count; i++) total += Vector3.Distance(points[i - 1], points[i]);
            float left = e * total;
            for (int i = 1; i < points.Count; i++)
            {
                float d = Vector3.Distance(points[i - 1], points[i]);
                if (left <= d && d > 0f) return Vector3.LerpUnclamped(points[i - 1], points[i], left / d);
                left -= d;
            }
            return points[points.Count - 1];
        }

        public void DOPlay() { if (tween != null) tween.m_playing = true; }
    }
}
