// Stand-in for DOTween (DG.Tweening): the shortcut extension methods the game calls on Unity objects.
// Each reads its start value when the tween starts and moves it toward the end value.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal static Color lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        // Fast turns each axis the short way; FastBeyond360 goes the whole written distance.
        static Vector3 rotationEnd(Vector3 from, Vector3 to, RotateMode mode)
        {
            if (mode == RotateMode.FastBeyond360) return to;
            return new Vector3(from.x + shortest(from.x, to.x), from.y + shortest(from.y, to.y), from.z + shortest(from.z, to.z));
        }

        static float shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        /// <summary>
        /// Here, as in each shortcut below that takes it, snapping is ignored, unlike DOTween,
        /// where true snaps the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () => { Vector3 from = target.position; return t => target.position = lerp(from, endValue, t); });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () => { Vector3 from = target.localPosition; return t => target.localPosition = lerp(from, endValue, t); });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () =>
            {
                float from = target.localPosition.x;
                return t => { Vector3 p = target.localPosition; target.localPosition = new Vector3(from + (endValue - from) * t, p.y, p.z); };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(target, duration, () =>
            {
                float from = target.localPosition.y;
                return t => { Vector3 p = target.localPosition; target.localPosition = new Vector3(p.x, from + (endValue - from) * t, p.z); };
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(target, duration, () =>
            {
                Vector3 from = target.eulerAngles;
                Vector3 to = rotationEnd(from, endValue, mode);
                return t => target.eulerAngles = lerp(from, to, t);
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.To(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles;
                Vector3 to = rotationEnd(from, endValue, mode);
                return t => target.localEulerAngles = lerp(from, to, t);
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Vector3 from = target.localScale; return t => target.localScale = lerp(from, endValue, t); });
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                float from = target.localScale.x;
                return t => { Vector3 s = target.localScale; target.localScale = new Vector3(from + (endValue - from) * t, s.y, s.z); };
            });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                float from = target.localScale.y;
                return t => { Vector3 s = target.localScale; target.localScale = new Vector3(s.x, from + (endValue - from) * t, s.z); };
            });
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () => { float from = target.orthographicSize; return t => target.orthographicSize = from + (endValue - from) * t; });
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Color from = target.color; return t => target.color = lerp(from, endValue, t); });
        }

        // Stops the tweens of this target where they are (complete: jumps them to their end value first).
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.To(target, duration, () =>
            {
                float from = target.color.a;
                return t => { Color c = target.color; target.color = new Color(c.r, c.g, c.b, from + (endValue - from) * t); };
            });
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return DOTween.To(target, duration, () => { Color from = target.color; return t => target.color = ShortcutExtensions.lerp(from, endValue, t); });
        }
    }
}
