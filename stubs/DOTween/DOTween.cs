// Stand-in for DOTween (DG.Tweening): a small working replacement written for this project. Tweens run on the
// engine clock (scaled time), apply their ease, loop (Yoyo/Restart) and end, calling OnStart/OnComplete;
// a tween whose target is destroyed stops; DOKill stops its target's tweens.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, InBack, OutBack, InOutCubic, OutBounce, OutQuad, InQuad }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Action<float> apply;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1, loopDone;
        internal LoopType loopType;
        internal TweenCallback onStart, onComplete;
        bool started;

        internal static T run<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; Engine.tweensHook(tick); }
            running.Add(t);
            return t;
        }
        internal static int kill(UnityEngine.Object target) => running.RemoveAll(t => ReferenceEquals(t.target, target));
        static void tick(float dt)
        {
            foreach (Tween t in running.ToArray()) if (!t.advance(dt)) running.Remove(t);
        }
        bool advance(float dt)
        {
            if (target == null) return false;
            if (!started) { started = true; onStart?.Invoke(); }
            elapsed += dt;
            while (duration > 0 && elapsed >= duration && (loops < 0 || loopDone + 1 < loops)) { elapsed -= duration; loopDone++; }
            float p = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            if (loopType == LoopType.Yoyo && loopDone % 2 == 1) p = 1 - p;
            apply(evaluate(ease, p));
            if (elapsed < duration) return true;
            onComplete?.Invoke();
            return false;
        }
        static float evaluate(Ease e, float t)
        {
            const float s = 1.70158f;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType type = LoopType.Restart) where T : Tween { t.loops = loops; t.loopType = type; return t; }
        public static T OnStart<T>(this T t, TweenCallback a) where T : Tween { t.onStart = a; return t; }
        public static T OnComplete<T>(this T t, TweenCallback a) where T : Tween { t.onComplete = a; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener tween(UnityEngine.Object target, float duration, Action<float> apply) =>
            Tween.run(new Tweener { target = target, duration = duration, apply = apply });
        static Tweener move(Transform t, Func<Vector3> to, float d)
        {
            Vector3 from = t.position;
            return tween(t, d, p => t.position = Vector3.LerpUnclamped(from, to(), p));
        }
        /// <summary>
        /// snapping is ignored here and in DOMoveX, DOMoveY, DOShakePosition and DOAnchorPos; in
        /// DOTween, snapping true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 to, float d, bool snapping = false) => move(t, () => to, d);
        public static Tweener DOMoveX(this Transform t, float x, float d, bool snapping = false) { Vector3 p = t.position; p.x = x; return move(t, () => new Vector3(x, t.position.y, t.position.z), d).withStart(t, p, true); }
        public static Tweener DOMoveY(this Transform t, float y, float d, bool snapping = false) { Vector3 p = t.position; p.y = y; return move(t, () => new Vector3(t.position.x, y, t.position.z), d).withStart(t, p, false); }
        static Tweener withStart(this Tweener tw, Transform t, Vector3 to, bool x)
        {
            float from = x ? t.position.x : t.position.y, end = x ? to.x : to.y;
            tw.apply = p => { Vector3 v = t.position; float c = from + (end - from) * p; if (x) v.x = c; else v.y = c; t.position = v; };
            return tw;
        }
        public static Tweener DOScale(this Transform t, Vector3 to, float d)
        {
            Vector3 from = t.localScale;
            return tween(t, d, p => t.localScale = Vector3.LerpUnclamped(from, to, p));
        }
        public static Tweener DOScale(this Transform t, float to, float d) => t.DOScale(Vector3.one * to, d);
        /// <summary>
        /// mode is ignored here and in DORotate: this one lerps the Euler angles as given and
        /// DORotate always takes the shortest way, while DOTween's FastBeyond360 turns by the full
        /// difference.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 to, float d, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = t.localEulerAngles;
            return tween(t, d, p => t.localRotation = Quaternion.Euler(Vector3.LerpUnclamped(from, to, p)));
        }
        public static Tweener DORotate(this Transform t, Vector3 to, float d, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = t.rotation, end = Quaternion.Euler(to);
            return tween(t, d, p => t.rotation = Quaternion.Lerp(from, end, p));
        }
        /// <summary>
        /// vibrato and randomness are ignored: a new random offset is taken every frame, whereas
        /// DOTween builds a vibrato-based series of shake points.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float d, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 origin = t.localPosition;
            return tween(t, d, p =>
            {
                float fade = fadeOut ? 1 - p : 1;
                t.localPosition = p >= 1 ? origin : origin + Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * fade;
            }).SetEase(Ease.Linear);
        }
        /// <summary>
        /// No complete argument: DOTween's DOKill(true) first brings the tweens to their end; here
        /// they always stop where they are.
        /// </summary>
        public static int DOKill(this Component t) => Tween.kill(t);
        public static Tweener DOAnchorPos(this RectTransform t, Vector2 to, float d, bool snapping = false)
        {
            Vector2 from = t.anchoredPosition;
            return tween(t, d, p => t.anchoredPosition = Vector2.Lerp(from, to, p) + (to - from) * (p - Mathf.Clamp01(p)));
        }
    }
}
