// Stand-in for DOTween (DG.Tweening): DOTween, shortcut and settings extensions; a small working replacement, not the library's code.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>
        /// Returns nothing in this stub, unlike DOTween's Init, which returns settings that can be
        /// chained; the call only runs TweenManager's static constructor, which hooks the manager
        /// to Host's frames.
        /// </summary>
        public static void Init() { TweenManager.Init(); }

        public static Sequence Sequence() { return TweenManager.Add(new Sequence(), null, 0f, null, null); }

        // Both count the tweens whose state changed; a GameObject also covers its components' tweens.
        public static int Play(object targetOrId) { return TweenManager.SetPlaying(targetOrId, true); }

        /// <summary>
        /// Pause follows the same GameObject rule, which DOTween lacks. There, a key matches only
        /// tweens whose target or id is that exact object, so a GameObject does not reach the
        /// tweens of its Transform or other components.
        /// </summary>
        public static int Pause(object targetOrId) { return TweenManager.SetPlaying(targetOrId, false); }
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            TweenManager.tweens.Remove(t);
            if (t.loops < 0) t.loops = 1;
            t.seqStart = s.duration;
            s.duration += t.delay + t.duration * t.loops;
            s.children.Add(t);
            return s;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween { return t.SetLoops(loops, LoopType.Restart); }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed) return;
            if (!complete || t.TargetGone())
            {
                t.killed = true;
                TweenManager.tweens.Remove(t);
                return;
            }
            if (!t.started)
            {
                t.started = true;
                t.Begin();
            }
            if (t.loops < 0) t.loops = 1;
            t.Evaluate(float.MaxValue);
            t.Finish();
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOPause(this Component target) { return DOTween.Pause(target); }

        /// <summary>
        /// snapping is never read in this stub, so values are never rounded to whole numbers as
        /// DOTween does when it is true. The same holds for every shortcut below that takes
        /// snapping.
        /// </summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(target, () => target.position, v => target.position = v, endValue, jumpPower, numJumps, duration);
        }

        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(target, () => target.localPosition, v => target.localPosition = v, endValue, jumpPower, numJumps, duration);
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 a = Vector3.zero;
            return TweenManager.Add(new Tweener(), target, duration, () => a = target.localRotation.eulerAngles,
                x => target.localRotation = Quaternion.Euler(a + Punch(punch, vibrato, elasticity, x)));
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 a = Vector3.zero;
            return TweenManager.Add(new Tweener(), target, duration, () => a = target.localScale,
                x => target.localScale = a + Punch(punch, vibrato, elasticity, x));
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion a = Quaternion.identity;
            return TweenManager.Add(new TweenerCore<Quaternion, Quaternion, NoOptions>(), target, duration, () => a = target.localRotation,
                x => target.localRotation = x == 1f ? endValue : Quaternion.SlerpUnclamped(a, endValue, x));
        }

        // Fast: shortest way to the end rotation. WorldAxisAdd: the euler value is added about the world axes.
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion a = Quaternion.identity, b = Quaternion.Euler(endValue);
            return TweenManager.Add(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(), target, duration, () => a = target.rotation,
                x => target.rotation = mode == RotateMode.WorldAxisAdd ? Quaternion.Euler(endValue * x) * a : x == 1f ? b : Quaternion.SlerpUnclamped(a, b, x));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition.x, v => { Vector3 p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition.y, v => { Vector3 p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position.x, v => { Vector3 p = target.position; p.x = v; target.position = p; }, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position.y, v => { Vector3 p = target.position; p.y = v; target.position = p; }, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale.y, v => { Vector3 s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration);
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 a = Vector3.zero;
            return TweenManager.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, duration, () => a = get(),
                x => set(Vector3.LerpUnclamped(a, end, x)));
        }

        // One axis only: the other axes stay free for other tweens.
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float a = 0f;
            return TweenManager.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(), target, duration, () => a = get(), x => set(a + (end - a) * x));
        }

        internal static TweenerCore<Color, Color, ColorOptions> Fade(object target, Func<Color> get, Action<Color> set, float end, float duration)
        {
            float a = 0f;
            return TweenManager.Add(new TweenerCore<Color, Color, ColorOptions>(), target, duration, () => a = get().a,
                x => { Color c = get(); c.a = a + (end - a) * x; set(c); });
        }

        // Straight line to the end value plus numJumps parabolic hops of height jumpPower.
        static Sequence Jump(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float power, int jumps, float duration)
        {
            Vector3 a = Vector3.zero;
            Sequence s = TweenManager.Add(new Sequence(), target, duration, () => a = get(), x =>
            {
                float f = Mathf.Clamp01(x) * Math.Max(1, jumps);
                float h = 2f * (f - (float)Math.Floor(f)) - 1f;
                Vector3 p = Vector3.LerpUnclamped(a, end, x);
                p.y += power * (1f - h * h);
                set(p);
            });
            s.ease = Ease.OutQuad;
            return s;
        }

        // Path 0 -> punch -> back past the start (scaled by elasticity) -> ... with shrinking swings -> 0.
        static Vector3 Punch(Vector3 punch, int vibrato, float elasticity, float x)
        {
            int n = Math.Max(1, vibrato);
            float f = Mathf.Clamp01(x) * (n + 1);
            int seg = Math.Min((int)f, n);
            return Vector3.LerpUnclamped(PunchPoint(punch, n, elasticity, seg), PunchPoint(punch, n, elasticity, seg + 1), f - seg);
        }

        static Vector3 PunchPoint(Vector3 punch, int n, float elasticity, int i)
        {
            if (i == 0 || i > n) return Vector3.zero;
            return punch * ((1f - (i - 1) / (float)n) * ((i - 1) % 2 == 0 ? 1f : -elasticity));
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return ShortcutExtensions.Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            return ShortcutExtensions.Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
        {
            float a = 0f;
            return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(), target, duration, () => a = target.fillAmount,
                x => target.fillAmount = a + (endValue - a) * x);
        }
    }
}
