// Stand-in for DOTween (DG.Tweening), which no registry serves: the members this project calls.
// A tween moves its value from where it is to its end over its duration, one player-loop frame at
// a time, with the OutQuad ease, then calls OnComplete once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad }

    public class Tweener
    {
        internal object target;
        internal Action<float> apply;
        internal float duration, elapsed;
        internal Action onComplete;

        /// <summary>OutQuad is the only ease called, and DOTween's default too.</summary>
        public Tweener SetEase(Ease ease) { return this; }

        public Tweener OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        public static bool IsTweening(object target) { return tweens.Exists(t => t.target == target); }

        internal static Tweener To(object target, Action<float> apply, float duration)
        {
            Tweener tween = new Tweener { target = target, apply = apply, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static int Kill(object target) { return tweens.RemoveAll(t => t.target == target); }

        internal static void Clear() { tweens.Clear(); }

        internal static void Step(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (!tweens.Contains(tween))
                {
                    continue; // killed by an earlier tween's OnComplete
                }
                tween.elapsed = Math.Min(tween.elapsed + deltaTime, tween.duration);
                float k = tween.elapsed / tween.duration;
                tween.apply(k * (2 - k));
                if (tween.elapsed >= tween.duration)
                {
                    tweens.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return DOTween.To(target, k => target.localScale = from + (endValue - from) * k, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.x;
            return DOTween.To(target, k => target.anchoredPosition.x = from + (endValue - from) * k, duration);
        }

        /// <summary>Stops the target's tweens where they are, without completing them.</summary>
        public static int DOKill(this Component target) { return DOTween.Kill(target); }
    }
}
