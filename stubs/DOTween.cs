// Stand-in for DOTween (DG.Tweening): the anchored-position tween the scripts make, run by the
// engine stand-in's Host.RunFrame in the order the tweens were made.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutBounce
    }

    public class Tweener
    {
        internal static readonly List<Tweener> running = new List<Tweener>();
        private readonly RectTransform target;
        private readonly float endValue;
        private readonly float duration;
        private readonly bool snapping;
        private float startValue;
        private float elapsed = -1;
        /// <summary>
        /// Left unset this is Linear, whereas DOTween's default ease for a new tween is OutQuad.
        /// </summary>
        private Ease ease;
        private TweenCallback onComplete;

        internal Tweener(RectTransform target, float endValue, float duration, bool snapping)
        {
            this.target = target;
            this.endValue = endValue;
            this.duration = duration;
            this.snapping = snapping;
            running.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tweener tween in running.ToArray())
            {
                tween.Step(deltaTime);
            }
        }

        /// <summary>
        /// The start value is read in the tween's first frame.
        /// </summary>
        private void Step(float deltaTime)
        {
            if (elapsed < 0)
            {
                startValue = target.anchoredPosition.y;
                elapsed = 0;
            }
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : System.Math.Min(elapsed / duration, 1);
            float y = startValue + (endValue - startValue) * (ease == Ease.OutBounce ? Bounce(t) : t);
            target.anchoredPosition = new Vector2(target.anchoredPosition.x, snapping ? (float)System.Math.Round(y) : y);
            if (t >= 1)
            {
                running.Remove(this);
                onComplete?.Invoke();
            }
        }

        /// <summary>
        /// Robert Penner's bounce-out curve.
        /// </summary>
        private static float Bounce(float t)
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// From the next frame on, moves anchoredPosition.y to endValue over duration seconds.
        /// </summary>
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, endValue, duration, snapping);
        }
    }
}
