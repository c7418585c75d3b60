// Stand-in for DOTween, which needs Unity: tweens move their value over the frames of Engine.Step and call
// OnComplete at the end; Kill(true) jumps to the end first.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// These two are only named by `using`; a namespace exists for the compiler once it holds a type.
namespace DG.Tweening.Core { static class Namespace { } }
namespace DG.Tweening.Core.Enums { static class Namespace { } }

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InOutCirc }

    public class Tween
    {
        internal static List<Tween> sAll = new List<Tween>();
        object mTarget;
        float mDuration, mElapsed;
        Action<float> mSet;
        /// <summary>
        /// Without SetEase a tween here stays at Linear, the enum's first value, unlike DOTween,
        /// whose default ease is OutQuad.
        /// </summary>
        Ease mEase;
        TweenCallback mOnComplete;

        internal Tween(object target, float duration, Action<float> set)
        {
            mTarget = target;
            mDuration = duration;
            mSet = set;
            sAll.Add(this);
        }

        public Tween OnComplete(TweenCallback action) { mOnComplete = action; return this; }
        public Tween SetEase(Ease ease) { mEase = ease; return this; }

        public void Kill(bool complete = false)
        {
            if (sAll.Remove(this) && complete) Finish();
        }

        void Finish()
        {
            mSet(1);
            mOnComplete?.Invoke();
        }

        internal static int KillAll(object target, bool complete)
        {
            List<Tween> tweens = sAll.Where(t => t.mTarget == target).ToList();
            tweens.ForEach(t => t.Kill(complete));
            return tweens.Count;
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween t in sAll.ToList())
            {
                if (!sAll.Contains(t)) continue;
                t.mElapsed += deltaTime;
                float p = t.mDuration > 0 ? Math.Min(1, t.mElapsed / t.mDuration) : 1;
                if (p >= 1) t.Kill(true);
                else if (t.mEase == Ease.Linear) t.mSet(p);
                else t.mSet(p < 0.5f ? (1 - MathF.Sqrt(1 - 4 * p * p)) / 2 : (1 + MathF.Sqrt(1 - (2 - 2 * p) * (2 - 2 * p))) / 2);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) => a * (1 - t) + b * t;

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(target, duration, t => target.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), t));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tween(target, duration, t => target.position = Vector3.Lerp(from, endValue, t));
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return new Tween(target, duration, t => target.localPosition = Vector3.Lerp(from, endValue, t));
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector3 from = target.sizeDelta;
            return new Tween(target, duration, t => target.sizeDelta = Vector3.Lerp(from, endValue, t));
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = target.alpha;
            return new Tween(target, duration, t => target.alpha = Lerp(from, endValue, t));
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tween(target, duration, t => target.color = target.color with { a = Lerp(from, endValue, t) });
        }

        public static int DOKill(this Component target, bool complete = false) => Tween.KillAll(target, complete);
    }
}
