// Stand-in for iTween: a small working replacement (MoveTo, ScaleTo, RotateBy, Stop); not the library's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        none,
        loop
    }

    enum Kind
    {
        Move,
        Scale,
        Rotate
    }

    // One running tween. Start values are read on its first frame, as the library's tweens start then.
    class Tween
    {
        public GameObject target;
        public Kind kind;
        public float? x, y, z;
        public Vector3[] path;
        public bool moveToPath, isLocal, started, linear;
        public float time = 1f, speed, elapsed;
        public LoopType loop;
        public string onComplete;
        public GameObject onCompleteTarget;
        public Vector3[] points;
        public float[] lengths;
        public Quaternion startRotation;
        public Vector3 turn;
    }

    static readonly List<Tween> tweens = new List<Tween>();

    static iTween()
    {
        Host.Tick += Advance;
        Host.Resetting += () => tweens.Clear();
    }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Add(target, Kind.Move, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Add(target, Kind.Scale, args);
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Add(target, Kind.Rotate, args);
    }

    // Stops every iTween on the object, leaving it where it is.
    public static void Stop(GameObject target)
    {
        tweens.RemoveAll(t => t.target == target);
    }

    // Host side: how many iTweens run on the object.
    internal static int Count(GameObject target)
    {
        return tweens.FindAll(t => t.target == target).Count;
    }

    static void Add(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null)
        {
            return;
        }
        // Keys are read whatever their case ("onComplete" is "oncomplete").
        Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args)
        {
            a[e.Key.ToString()] = e.Value;
        }
        // Only the keys read here take effect. Others the library supports, such as delay, are
        // ignored in this stub.
        Tween t = new Tween { target = target, kind = kind, x = Number(a, "x"), y = Number(a, "y"), z = Number(a, "z") };
        t.time = Number(a, "time") ?? 1f;
        t.speed = Number(a, "speed") ?? 0f;
        t.isLocal = a.TryGetValue("islocal", out object local) && Convert.ToBoolean(local);
        t.moveToPath = a.TryGetValue("movetopath", out object toPath) && Convert.ToBoolean(toPath);
        t.path = a.TryGetValue("path", out object path) ? path as Vector3[] : null;
        // Without an easetype the library eases out (exponentially); src/ passes linear everywhere else.
        t.linear = a.TryGetValue("easetype", out object ease) && ease != null && ease.ToString() == "linear";
        if (a.TryGetValue("looptype", out object loop))
        {
            t.loop = loop is LoopType lt ? lt : (LoopType)Enum.Parse(typeof(LoopType), loop.ToString(), true);
        }
        t.onComplete = a.TryGetValue("oncomplete", out object method) ? method as string : null;
        t.onCompleteTarget = a.TryGetValue("oncompletetarget", out object owner) ? owner as GameObject : target;
        // A new tween of the same kind on the object replaces the running one.
        tweens.RemoveAll(o => o.target == target && o.kind == kind);
        tweens.Add(t);
    }

    static float? Number(Dictionary<string, object> a, string key)
    {
        return a.TryGetValue(key, out object v) && v != null ? Convert.ToSingle(v) : (float?)null;
    }

    static void Advance()
    {
        foreach (Tween t in tweens.ToArray())
        {
            if (!t.target)
            {
                tweens.Remove(t);
            }
            // Dropped or stopped this frame, or paused on an inactive object (whose components get no frames).
            if (!t.target || !tweens.Contains(t) || !t.target.activeInHierarchy)
            {
                continue;
            }
            if (!t.started)
            {
                Begin(t);
            }
            t.elapsed += Time.deltaTime;
            // The same small tolerance as the host's Invoke timers, so Host.Run(time) ends a tween.
            bool done = t.elapsed + 1e-4f >= t.time;
            float p = done || t.time <= 0f ? 1f : Mathf.Clamp01(t.elapsed / t.time);
            Apply(t, p);
            if (!done)
            {
                continue;
            }
            if (t.loop == LoopType.none)
            {
                tweens.Remove(t);
                if (t.onComplete != null && t.onCompleteTarget)
                {
                    t.onCompleteTarget.SendMessage(t.onComplete);
                }
                continue;
            }
            t.elapsed = t.time > 0f ? t.elapsed - t.time : 0f;
        }
    }

    static void Begin(Tween t)
    {
        t.started = true;
        Transform tr = t.target.transform;
        if (t.kind == Kind.Move)
        {
            Vector3 from = t.isLocal ? tr.localPosition : tr.position;
            List<Vector3> points = new List<Vector3>();
            if (t.path != null && t.path.Length > 0)
            {
                if (t.moveToPath)
                {
                    points.Add(from);
                }
                points.AddRange(t.path);
            }
            else
            {
                points.Add(from);
                points.Add(new Vector3(t.x ?? from.x, t.y ?? from.y, t.z ?? from.z));
            }
            t.points = points.ToArray();
            t.lengths = new float[t.points.Length];
            for (int i = 1; i < t.points.Length; i++)
            {
                t.lengths[i] = t.lengths[i - 1] + (t.points[i] - t.points[i - 1]).magnitude;
            }
            if (t.speed > 0f)
            {
                t.time = t.lengths[t.lengths.Length - 1] / t.speed;
            }
        }
        else if (t.kind == Kind.Scale)
        {
            Vector3 from = tr.localScale;
            t.points = new[] { from, new Vector3(t.x ?? from.x, t.y ?? from.y, t.z ?? from.z) };
        }
        else
        {
            t.startRotation = tr.localRotation;
            t.turn = new Vector3(t.x ?? 0f, t.y ?? 0f, t.z ?? 0f) * 360f;
        }
    }

    static void Apply(Tween t, float p)
    {
        // Every easetype but linear gets this exponential ease-out here, while the library has its
        // own curve for each named easetype.
        float e = t.linear ? p : (p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p));
        Transform tr = t.target.transform;
        if (t.kind == Kind.Rotate)
        {
            Vector3 r = t.turn * e;
            tr.localRotation = t.startRotation * Quaternion.Euler(r.x, r.y, r.z);
            return;
        }
        Vector3 v = t.kind == Kind.Scale ? Vector3.LerpUnclamped(t.points[0], t.points[1], e) : OnPath(t, e);
        if (t.kind == Kind.Scale)
        {
            tr.localScale = v;
        }
        else if (t.isLocal)
        {
            tr.localPosition = v;
        }
        else
        {
            tr.position = v;
        }
    }

    // The point at fraction e of the path's length, the nodes joined by straight lines.
    static Vector3 OnPath(Tween t, float e)
    {
        float total = t.lengths[t.lengths.Length - 1];
        if (t.points.Length == 1 || total <= 0f)
        {
            return t.points[t.points.Length - 1];
        }
        float d = e * total;
        int i = 1;
        while (i < t.points.Length - 1 && t.lengths[i] < d)
        {
            i++;
        }
        float span = t.lengths[i] - t.lengths[i - 1];
        float f = span > 0f ? (d - t.lengths[i - 1]) / span : 1f;
        // Nodes are joined by straight segments here, where the library's path moves follow a
        // curve through the nodes.
        return Vector3.LerpUnclamped(t.points[i - 1], t.points[i], f);
    }
}
