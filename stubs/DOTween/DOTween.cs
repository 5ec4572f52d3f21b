// Stand-in for DOTween's DG.Tweening.DOTween: the list of running tweens, ticked by the engine stand-in
// once a frame. A tween whose target was destroyed is dropped, as DOTween's safe mode does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static List<Tween> _tweens = new List<Tween>();

        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            _tweens.Add(sequence);
            return sequence;
        }

        internal static Tween Add(object target, float duration, Action begin, Action<float> apply)
        {
            Tween tween = new Tween { _target = target, _duration = duration, _begin = begin, _apply = apply };
            _tweens.Add(tween);
            if (duration <= 0f)
            {
                tween.Goto(0f);
            }

            return tween;
        }

        internal static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween tween in _tweens.ToArray())
            {
                if (!_tweens.Contains(tween))
                {
                    continue;
                }

                if (tween._target is UnityEngine.Object target && !target)
                {
                    _tweens.Remove(tween);
                }
                else if (tween.Advance(tween._unscaled ? unscaledDeltaTime : deltaTime))
                {
                    _tweens.Remove(tween);
                    tween._onComplete?.Invoke();
                }
            }
        }

        /// <summary>
        /// Stops every tween on the target; with complete, each first jumps to its end and calls OnComplete.
        /// </summary>
        internal static int Kill(object target, bool complete)
        {
            Tween[] killed = _tweens.Where(tween => tween._target == target).ToArray();
            foreach (Tween tween in killed)
            {
                _tweens.Remove(tween);
                if (complete)
                {
                    tween.Goto(tween.FullDuration);
                    tween._onComplete?.Invoke();
                }
            }

            return killed.Length;
        }

        internal static void Clear() => _tweens.Clear();
    }
}
