// Stand-in for DOTween's DG.Tweening.Sequence: tweens played one after another as one tween.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> _items = new List<(float, Tween)>();

        internal Sequence()
        {
            _ease = Ease.Linear;
            _apply = Apply;
        }

        public Sequence Append(Tween tween)
        {
            DOTween._tweens.Remove(tween);
            _items.Add((_duration, tween));
            _duration += tween.FullDuration;
            return this;
        }

        private void Apply(float progress)
        {
            foreach ((float start, Tween tween) in _items)
            {
                // A tween not reached yet is left alone, so it takes its start value when its turn comes.
                float local = progress * _duration - start;
                if (local >= 0f)
                {
                    tween.Goto(Math.Min(local, tween.FullDuration));
                }
            }
        }
    }
}
