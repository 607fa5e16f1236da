// Stand-in for the engine's built-in components and assets (renderers, audio, animator, particles, camera,
// colliders, bodies, physics): plain state written from the engine's documented behaviour; not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal Sprite(string name) { objectName = name; }
    }

    public class AudioClip : Object
    {
        internal float length;
        internal AudioClip(string name, float length = 0) { objectName = name; this.length = length; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Find here gives a new shader with the asked name for any name, unlike Unity, which gives
        /// null for a shader it does not find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { objectName = name }; }
    }

    public class Material : Object
    {
        internal Shader shader;
        public Material(Shader s) { shader = s; objectName = s != null ? s.name : ""; }
    }

    public class Renderer : Component
    {
        internal bool isEnabled = true;
        internal Vector3 size = new Vector3(1, 1, 0);
        Material mat;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public int sortingOrder { get; set; }
        /// <summary>
        /// Reading material gives the one set, or else a new shaderless one made once, unlike
        /// Unity, which gives an instanced copy of the renderer's shared material.
        /// </summary>
        public Material material { get { return mat ?? (mat = new Material(null)); } set { mat = value; } }

        public Bounds bounds
        {
            get
            {
                // Bounds come from a fixed size (1 by 1 by 0 unless set), scaled by the lossy
                // scale and centred on the position, unlike Unity, which measures the sprite or
                // mesh drawn.
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class SpriteRenderer : Renderer
    {
        Color col = Color.white;

        public Sprite sprite { get; set; }
        public Color color { get { return col; } set { col = value; } }
        public SpriteMaskInteraction maskInteraction { get; set; }
    }

    public class LineRenderer : Renderer
    {
        internal Vector3[] positions = new Vector3[0];

        public bool useWorldSpace { get; set; }
        public Color startColor { get; set; }
        public Color endColor { get; set; }
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public int positionCount { get { return positions.Length; } set { Array.Resize(ref positions, value); } }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class AudioSource : Behaviour
    {
        internal AudioClip clip;
        internal bool playing;
        internal float playedFor;
        internal List<string> oneShots = new List<string>();
        float vol = 1;

        public bool isPlaying { get { return playing; } }
        public float volume { get { return vol; } set { vol = Mathf.Clamp(value, 0, 1); } }
        public void Play() { playing = true; playedFor = 0; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; playedFor = 0; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip != null ? clip.name : null); }

        internal void Advance(float dt)
        {
            if (!playing || clip == null || clip.length <= 0) return;
            playedFor += dt;
            if (playedFor >= clip.length) Stop();
        }
    }

    public class Animator : Behaviour
    {
        internal string state;
        internal List<string> played = new List<string>();

        public void Play(string stateName) { state = stateName; played.Add(stateName); }
        public void Rebind() { state = null; }
    }

    public class ParticleSystem : Component
    {
        internal bool isPlaying;
        internal int plays;

        public void Play() { isPlaying = true; plays++; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        internal float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject g = Host.SceneObjects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return g != null ? g.GetComponent<Camera>() : null;
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        internal Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (w.x - c.x) / UnitsPerPixel, Screen.height / 2f + (w.y - c.y) / UnitsPerPixel, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
            // The ray always points along +z whatever the camera's rotation, and
            // ScreenToWorldPoint treats every camera as orthographic, unlike Unity, which follows
            // the camera's facing and projection.
            return new Ray(o, new Vector3(0, 0, 1));
        }
    }

    public class Collider : Component
    {
        internal bool isEnabled = true;
        internal bool isTrigger;
        internal Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 center;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        internal Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour
    {
        internal bool isTrigger;
        internal Vector2 size = new Vector2(1, 1);
        internal Vector2 offset;

        internal virtual Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                Vector3 c = transform.TransformPoint(offset);
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
            }
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        Vector2[] pts = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

        public Vector2[] points { get { return pts; } set { pts = value; } }
        public void Reset() { pts = new[] { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) }; }

        internal override Bounds bounds
        {
            get
            {
                Vector3 mn = new Vector3(float.MaxValue, float.MaxValue, 0), mx = new Vector3(float.MinValue, float.MinValue, 0);
                foreach (Vector2 p in pts)
                {
                    Vector3 w = transform.TransformPoint(p);
                    mn = new Vector3(Math.Min(mn.x, w.x), Math.Min(mn.y, w.y), transform.position.z);
                    mx = new Vector3(Math.Max(mx.x, w.x), Math.Max(mx.y, w.y), transform.position.z);
                }
                return new Bounds { min = mn, max = mx };
            }
        }
    }

    public class Collision
    {
        readonly GameObject other;
        internal Collision(GameObject other) { this.other = other; }
        public GameObject gameObject { get { return other; } }
    }

    public class Collision2D
    {
        internal readonly GameObject gameObject;
        /// <summary>
        /// gameObject is internal here, so scripts cannot read it, unlike Unity, where it is
        /// public.
        /// </summary>
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        bool gravity = true;

        public bool isKinematic { get; set; }
        public bool useGravity { get { return gravity; } set { gravity = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        /// <summary>
        /// Mass is ignored as if it were 1, and Force mode scales by deltaTime rather than the
        /// fixed step, unlike Unity, which divides by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime; }
    }

    public class Rigidbody2D : Component
    {
        internal float gravityScale = 1;
        internal bool isKinematic;

        public Vector2 velocity { get; set; }
        public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }
    }

    public struct RaycastHit
    {
        internal Collider hitCollider;
        public Collider collider { get { return hitCollider; } }
        public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
    }

    public static class Physics
    {
        internal const float Gravity = -9.81f;

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (GameObject g in Host.SceneObjects.Where(o => o.activeInHierarchy))
                foreach (Collider c in g.GetComponents<Collider>())
                {
                    if (!c.enabled) continue;
                    float d = c.bounds.Enter(ray);
                    if (d >= 0 && d <= maxDistance && d < best) { best = d; hit.hitCollider = c; }
                }
            return hit.hitCollider != null;
        }

        // Bodies move by their velocity each frame; gravity applies to those that use it.
        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (GameObject g in Host.SceneObjects.Where(o => o.activeInHierarchy))
            {
                foreach (Rigidbody b in g.GetComponents<Rigidbody>())
                {
                    if (b.isKinematic) continue;
                    if (b.useGravity) b.velocity += new Vector3(0, Gravity * dt, 0);
                    g.transform.position += b.velocity * dt;
                }
                foreach (Rigidbody2D b in g.GetComponents<Rigidbody2D>())
                {
                    if (b.isKinematic) continue;
                    b.velocity += new Vector2(0, Gravity * b.gravityScale * dt);
                    g.transform.position += (Vector3)b.velocity * dt;
                }
            }
        }
    }
}
