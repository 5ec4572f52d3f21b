// Stand-in for DOTween's DG.Tweening.Tween: a value moved from where it stands when the tween starts (after
// its delay) to an end value, eased, with loops, in scaled or unscaled time; DOTween.Tick advances it.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal object _target;
        internal float _duration;
        internal float _delay;
        internal int _loops = 1;
        internal LoopType _loopType;
        internal Ease _ease = Ease.OutQuad;
        internal bool _unscaled;
        internal TweenCallback _onComplete;
        internal Action _begin;
        internal Action<float> _apply;
        internal bool _started;
        private float _elapsed;

        public Tween SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            _delay = delay;
            return this;
        }

        /// <summary>
        /// -1 loops for ever.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            _loops = loops;
            _loopType = loopType;
            return this;
        }

        public Tween SetUpdate(bool isIndependentUpdate)
        {
            _unscaled = isIndependentUpdate;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        internal float FullDuration => _delay + _duration * Math.Max(_loops, 1);

        /// <summary>
        /// Moves the tween on by the given time; true once it has played all its loops.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            _elapsed += deltaTime;
            if (_elapsed < _delay)
            {
                return false;
            }

            bool done = _loops >= 0 && _elapsed >= FullDuration;
            Goto(done ? FullDuration : _elapsed);
            return done;
        }

        /// <summary>
        /// Applies the state at a time counted from the tween's start, delay included.
        /// </summary>
        internal void Goto(float time)
        {
            if (time < _delay && !_started)
            {
                return;
            }

            if (!_started)
            {
                _started = true;
                _begin?.Invoke();
            }

            float loopsPlayed = _duration <= 0f ? Math.Max(_loops, 1) : (time - _delay) / _duration;
            int loop = (int)Math.Floor(loopsPlayed);
            float fraction = loopsPlayed - loop;
            if (_loops >= 0 && loop >= _loops)
            {
                loop = _loops - 1;
                fraction = 1f;
            }

            bool backwards = _loopType == LoopType.Yoyo && loop % 2 == 1;
            _apply(Evaluate(backwards ? 1f - fraction : fraction));
        }

        private float Evaluate(float t)
        {
            switch (_ease)
            {
                case Ease.OutQuad:
                    return 1f - (1f - t) * (1f - t);
                case Ease.OutSine:
                    return Mathf.Sin(t * Mathf.PI / 2f);
                case Ease.OutCubic:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
                default:
                    return t;
            }
        }
    }
}
