// Stand-in for DOTween (DG.Tweening): tween types, eases and the frame-driven manager; a small working replacement, not the library's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// These hold nothing in this stub, unlike DOTween's versions, which carry settings;
    /// VectorOptions, for example, holds an axis constraint and snapping.
    /// </summary>
    public struct ColorOptions { }
    public struct FloatOptions { }
    public struct NoOptions { }
    public struct QuaternionOptions { }
    public struct VectorOptions { }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal TweenerCore() { }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only six eases exist in this stub, while DOTween's Ease has many more, so any other ease
    /// name will not compile against it.
    /// </summary>
    public enum Ease { Linear, InSine, OutQuad, OutExpo, InOutBack, InOutElastic }

    /// <summary>
    /// Yoyo is missing from this stub's LoopType, unlike DOTween, where LoopType has Restart, Yoyo
    /// and Incremental.
    /// </summary>
    public enum LoopType { Restart, Incremental }

    /// <summary>
    /// FastBeyond360 and LocalAxisAdd are missing from this stub, unlike DOTween's RotateMode,
    /// which has them alongside Fast and WorldAxisAdd.
    /// </summary>
    public enum RotateMode { Fast, WorldAxisAdd }

    // One running animation. The begin hook reads the start value when the tween starts (after its
    // delay); the apply hook sets the property for x = eased progress (+ loop index when Incremental).
    public class Tween
    {
        internal const float Eps = 1e-5f;
        internal object target;
        internal object id;
        internal float duration, delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal TweenCallback onStart, onComplete;
        internal Action begin;
        internal Action<float> apply;
        internal bool isPlaying = true, started, IsComplete, killed;
        internal float waited, elapsed, seqStart;
        internal int loopIndex;

        internal Tween() { }

        internal bool TargetGone()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !ReferenceEquals(o, null) && o == null;
        }

        internal virtual void Begin() { if (begin != null) begin(); }

        internal virtual void Apply(float x) { if (apply != null) apply(x); }

        // Called when a Restart loop begins again (sequences rewind their children).
        internal virtual void Wrap() { }

        // Advances a free (not nested) tween by dt seconds of frame time.
        internal void Step(float dt)
        {
            if (!isPlaying || killed) return;
            if (!started)
            {
                waited += dt;
                if (waited < delay - Eps) return;
                dt = Math.Max(0f, waited - delay);
                started = true;
                Begin();
                Fire(onStart);
                if (killed) return;
            }
            elapsed += dt;
            if (Evaluate(elapsed)) Finish();
        }

        // Sets the value for time 'time' since start (loops included); true when all loops are done.
        internal bool Evaluate(float time)
        {
            bool done = duration <= 0 || (loops > 0 && time >= duration * loops - Eps);
            int loop = done ? Math.Max(loops, 1) - 1 : (int)(time / duration);
            if (loop > loopIndex)
            {
                if (loopType == LoopType.Restart) Wrap();
                loopIndex = loop;
            }
            float e = done ? 1f : Easing.Evaluate(ease, time / duration - loop);
            Apply(e + (loopType == LoopType.Incremental ? loop : 0));
            return done;
        }

        internal void Finish()
        {
            IsComplete = true;
            killed = true;
            TweenManager.tweens.Remove(this);
            Fire(onComplete);
        }

        // A throwing callback is logged, as the engine logs a script's exception, and the tween goes on.
        internal static void Fire(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); }
            catch (Exception ex) { Host.Record(ex); }
        }

        internal bool Matches(object key)
        {
            if (key == null) return false;
            if (ReferenceEquals(target, key) || (id != null && id.Equals(key))) return true;
            GameObject go = key as GameObject;
            Component c = target as Component;
            return go != null && c != null && !TargetGone() && ReferenceEquals(c.gameObject, go);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    // Appended tweens run one after another; a sequence without children but with an apply hook
    // is a single composite motion (DOJump).
    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> children = new List<Tween>();

        internal Sequence() { ease = Ease.Linear; }

        internal override void Apply(float x)
        {
            if (apply != null)
            {
                apply(x);
                return;
            }
            float time = Mathf.Clamp01(x) * duration;
            foreach (Tween c in children)
            {
                float local = time - c.seqStart - c.delay;
                if (local < -Eps) break;
                if (c.IsComplete || c.TargetGone()) continue;
                if (!c.started)
                {
                    c.started = true;
                    c.Begin();
                    Fire(c.onStart);
                }
                if (c.Evaluate(Math.Max(0f, local)))
                {
                    c.IsComplete = true;
                    Fire(c.onComplete);
                }
            }
        }

        internal override void Wrap()
        {
            Apply(1f);
            for (int i = children.Count - 1; i >= 0; i--)
            {
                Tween c = children[i];
                c.IsComplete = false;
                c.loopIndex = 0;
                if (c.started && !c.TargetGone()) c.Apply(0f);
            }
        }
    }

    // Penner's standard curves for the eases src/ names (and the default OutQuad).
    internal static class Easing
    {
        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutBack:
                {
                    const float s = 1.70158f * 1.525f;
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                }
                case Ease.InOutElastic:
                {
                    if (t <= 0f) return 0f;
                    if (t >= 1f) return 1f;
                    const float p = 0.3f * 1.5f, s = p / 4;
                    t = t * 2 - 1;
                    float wave = (float)Math.Sin((t - s) * (2 * Math.PI) / p);
                    if (t < 0) return -0.5f * (float)Math.Pow(2, 10 * t) * wave;
                    return 0.5f * (float)Math.Pow(2, -10 * t) * wave + 1f;
                }
                default: return -t * (t - 2);
            }
        }
    }

    // Every free tween; advanced once a frame by the host's Tick, emptied when the host resets.
    internal static class TweenManager
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            Host.Tick += Update;
            Host.Resetting += tweens.Clear;
        }

        internal static void Init() { }

        internal static T Add<T>(T t, object target, float duration, Action begin, Action<float> apply) where T : Tween
        {
            t.target = target;
            t.duration = duration;
            t.begin = begin;
            t.apply = apply;
            tweens.Add(t);
            return t;
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.TargetGone())
                {
                    t.killed = true;
                    tweens.Remove(t);
                }
                else
                {
                    try { t.Step(dt); }
                    catch (Exception ex)
                    {
                        Host.Record(ex);
                        t.Kill();
                    }
                }
            }
        }

        internal static int SetPlaying(object key, bool play)
        {
            int n = 0;
            foreach (Tween t in tweens)
            {
                if (!t.killed && t.isPlaying != play && t.Matches(key))
                {
                    t.isPlaying = play;
                    n++;
                }
            }
            return n;
        }
    }
}
