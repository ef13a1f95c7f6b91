// Stand-in for the DOTween tween plug-in: not DOTween, a small working replacement. A sequence
// plays on game time, frame by frame; each tween in it starts at its place in the sequence, from
// the value its target has then, and moves linearly to its end value.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Sequence> sequences = new List<Sequence>();

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            sequences.Add(sequence);
            return sequence;
        }

        internal static void Step() => sequences.RemoveAll(sequence => !sequence.Goto(Time.time - sequence.startedAt));
    }

    public class Tween
    {
        internal float at;
        internal readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        bool done;

        // begin reads the start value when the tween starts and gives what sets a fraction of the way.
        internal Tween(float duration, Func<Action<float>> begin)
        {
            this.duration = duration;
            this.begin = begin;
        }

        internal void Goto(float elapsed)
        {
            if (elapsed < at || done)
            {
                return;
            }
            apply ??= begin();
            float k = duration > 0 ? Math.Min(1, (elapsed - at) / duration) : 1;
            apply(k);
            done = k >= 1;
        }
    }

    public class Sequence
    {
        internal readonly float startedAt = Time.time;
        readonly List<Tween> tweens = new List<Tween>();

        public Sequence Append(Tween tween) => Insert(Duration(true), tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            tween.at = atPosition;
            tweens.Add(tween);
            return this;
        }

        public float Duration(bool includeLoops) => tweens.Count == 0 ? 0 : tweens.Max(tween => tween.at + tween.duration);

        // Returns whether the sequence still plays.
        internal bool Goto(float elapsed)
        {
            foreach (var tween in tweens.OrderBy(tween => tween.at))
            {
                tween.Goto(elapsed);
            }
            return elapsed < Duration(true);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) => new Tween(duration, () =>
        {
            var from = target.localScale;
            return k => target.localScale = from + (endValue - from) * k;
        });

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration) => new Tween(duration, () =>
        {
            float from = target.localPosition.x;
            return k => target.localPosition = new Vector3(from + (endValue - from) * k, target.localPosition.y, target.localPosition.z);
        });

        public static Tween DOLocalMoveY(this Transform target, float endValue, float duration) => new Tween(duration, () =>
        {
            float from = target.localPosition.y;
            return k => target.localPosition = new Vector3(target.localPosition.x, from + (endValue - from) * k, target.localPosition.z);
        });
    }
}
