// Stand-in for DOTween (DG.Tweening): the manager, the tween objects and the settings the game calls.
// Tweens advance by Time.deltaTime on FrameLoop.onFrame, reach their end value when their duration is up,
// and drop out when their target has been destroyed (as safe mode does).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    // Only the curves the game names.
    public enum Ease { Linear, InSine, OutSine, InOutSine, OutQuad, InOutQuad, InCubic, OutCubic, InQuint, OutQuint, OutBounce }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static float lastTime;

        /// <summary>
        /// Does nothing here, so its arguments are ignored; DOTween's Init applies the recycling,
        /// safe mode and log settings they give.
        /// </summary>
        public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
        {
        }

        // begin() reads the start value when the tween starts and returns the setter for an eased 0..1 position.
        internal static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            // FrameLoop.Reset clears the subscribers and rewinds the clock: start over with it.
            if (Time.time < lastTime) running.Clear();
            lastTime = Time.time;
            FrameLoop.onFrame -= tick;
            FrameLoop.onFrame += tick;
            Tweener t = new Tweener(target, duration, begin);
            running.Add(t);
            return t;
        }

        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in running.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, target)) continue;
                if (complete) t.complete();
                t.killed = true;
                running.Remove(t);
                n++;
            }
            return n;
        }

        static void tick()
        {
            lastTime = Time.time;
            foreach (Tween t in running.ToArray())
            {
                if (t.killed) continue;
                if (t.target == null) { t.killed = true; running.Remove(t); continue; }
                if (t.step(Time.deltaTime)) running.Remove(t);
            }
        }
    }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool killed;

        Func<Action<float>> begin;
        Action<float> apply;
        float elapsed;
        int loopsDone;
        bool backwards;

        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        // Returns true when the tween has finished.
        internal bool step(float dt)
        {
            if (apply == null) apply = begin();
            elapsed += dt;
            while (duration <= 0f || elapsed >= duration)
            {
                loopsDone++;
                if (loops >= 0 && loopsDone >= loops)
                {
                    set(1f);
                    killed = true;
                    return true;
                }
                if (loopType == LoopType.Yoyo) backwards = !backwards;
                if (duration <= 0f) { elapsed = 0f; set(0f); return false; }
                elapsed -= duration;
            }
            set(elapsed / duration);
            return false;
        }

        internal void complete()
        {
            if (apply == null) apply = begin();
            set(1f);
        }

        void set(float t)
        {
            apply(evaluate(ease, backwards ? 1f - t : t));
        }

        internal static float evaluate(Ease ease, float t)
        {
            const float halfPi = (float)(Math.PI / 2);
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * halfPi);
                case Ease.OutSine: return (float)Math.Sin(t * halfPi);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: { float u = 1f - t; return 1f - u * u * u * u * u; }
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return t;
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin) : base(target, duration, begin) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // loops -1 = forever; Yoyo runs every other loop backwards.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
    }
}
