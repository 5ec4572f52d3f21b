// Stand-in for DOTween's shortcut extension methods: the ones the game calls, each tweening one value of
// its target from where it stands at the tween's start.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class Shortcuts
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOComplete(this Component target) => DOTween.Kill(target, true);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, value => target.localScale = value, endValue, duration, Vector3.Lerp);
        }

        public static Tween DOScale(this Transform target, float endValue, float duration) => target.DOScale(Vector3.one * endValue, duration);

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.position, value => target.position = value, endValue, duration, Vector3.Lerp);
        }

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition.y, value => target.localPosition = new Vector3(target.localPosition.x, value, target.localPosition.z), endValue, duration, Lerp);
        }

        /// <summary>
        /// Turns through the Euler angles as given, so (0, 0, 360) is a full turn.
        /// </summary>
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored here. DOTween's default Fast mode takes the shortest
            // way and never turns beyond 360 degrees, so (0, 0, 360) makes no turn there.
            return To(target, () => target.rotation.eulerAngles, value => target.rotation = Quaternion.Euler(value), endValue, duration, Vector3.Lerp);
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return To(target, () => target.anchoredPosition, value => target.anchoredPosition = value, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Tween DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return To(target, () => target.color, value => target.color = value, endValue, duration, Color.Lerp);
        }

        public static Tween DOColor(this Image target, Color endValue, float duration)
        {
            return To(target, () => target.color, value => target.color = value, endValue, duration, Color.Lerp);
        }

        public static Tween DOColor(this TMP_Text target, Color endValue, float duration)
        {
            return To(target, () => target.color, value => target.color = value, endValue, duration, Color.Lerp);
        }

        /// <summary>
        /// Random offsets of up to strength that fade out; the camera is back where it was at the end. The offset
        /// only changes when the progress does, so a paused shake holds still.
        /// </summary>
        public static Tween DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness)
        {
            Vector3 start = Vector3.zero;
            float lastProgress = -1f;
            return DOTween.Add(target, duration, () => start = target.transform.localPosition, progress =>
            {
                if (progress == lastProgress)
                {
                    return;
                }

                lastProgress = progress;
                // Vibrato and randomness are ignored, and each new progress picks a fresh random
                // direction in the x-y plane. DOTween uses those two arguments for the number and
                // spread of the shakes.
                float angle = UnityEngine.Random.Range(0f, 2f * Mathf.PI);
                float fade = (1f - progress) * strength;
                target.transform.localPosition = start + new Vector3(Mathf.Cos(angle) * fade, Mathf.Sin(angle) * fade, 0f);
            }).SetEase(Ease.Linear);
        }

        private static float Lerp(float a, float b, float t) => a + (b - a) * t;

        private static Tween To<T>(Component target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            T start = default;
            return DOTween.Add(target, duration, () => start = getter(), progress => setter(lerp(start, endValue, progress)));
        }
    }
}
