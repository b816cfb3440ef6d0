// Stand-in for Unity's built-in components that the scripts use: plain 2D physics (BoxCollider2D
// as an axis-aligned box, Rigidbody2D velocity, Physics2D.Linecast, trigger enter and exit),
// renderers that keep their fields, Animator states with their animation events, AudioSource
// that plays nothing (no sound), Sprite and AudioClip as plain assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Overlaps(Collider2D other) { return false; }
        internal virtual float Enter(Vector2 from, Vector2 to) { return -1; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        Vector2 Min { get { var p = transform.position; return new Vector2(p.x + offset.x - size.x / 2, p.y + offset.y - size.y / 2); } }
        Vector2 Max { get { var p = transform.position; return new Vector2(p.x + offset.x + size.x / 2, p.y + offset.y + size.y / 2); } }

        internal override bool Overlaps(Collider2D other)
        {
            var b = (BoxCollider2D)other;
            return Min.x < b.Max.x && b.Min.x < Max.x && Min.y < b.Max.y && b.Min.y < Max.y;
        }

        // Where along the segment (0 to 1) it first touches the box, or -1.
        internal override float Enter(Vector2 from, Vector2 to)
        {
            float t0 = 0, t1 = 1;
            float[] o = { from.x, from.y }, d = { to.x - from.x, to.y - from.y }, lo = { Min.x, Min.y }, hi = { Max.x, Max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(d[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                t0 = Math.Max(t0, Math.Min(a, b));
                t1 = Math.Min(t1, Math.Max(a, b));
            }
            return t0 <= t1 ? t0 : -1;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return !(hit.collider is null); }
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders()
        {
            return Engine.Live.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0)
                .Select(c => (c, t: c.Enter(start, end))).Where(x => x.t >= 0).OrderBy(x => x.t).FirstOrDefault();
            return new RaycastHit2D { collider = hit.c };
        }

        // Moves the bodies, then sends OnTriggerEnter2D and OnTriggerExit2D to both objects of each
        // pair (one of them with a Rigidbody2D) that began or stopped overlapping. A destroyed,
        // disabled or deactivated collider stops overlapping.
        internal static void Step(float dt)
        {
            foreach (var rb in Engine.Live.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null))
                rb.transform.position += (Vector3)(rb.velocity * dt);
            var cols = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    if (a.gameObject != b.gameObject && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b))
                        now.Add((a, b));
                }
            var ended = pairs.Where(p => !now.Contains(p)).ToList();
            var began = now.Where(p => !pairs.Contains(p)).ToList();
            pairs = now;
            foreach (var p in ended) { Tell(p.Item1, p.Item2, "OnTriggerExit2D"); Tell(p.Item2, p.Item1, "OnTriggerExit2D"); }
            foreach (var p in began) { Tell(p.Item1, p.Item2, "OnTriggerEnter2D"); Tell(p.Item2, p.Item1, "OnTriggerEnter2D"); }
        }

        // A destroyed object's colliders stop overlapping at once: the exits are sent while it
        // still holds its components, as in Unity.
        internal static void Leave(GameObject go)
        {
            foreach (var p in pairs.Where(p => p.Item1.gameObject == go || p.Item2.gameObject == go).ToList())
            {
                pairs.Remove(p);
                Tell(p.Item1, p.Item2, "OnTriggerExit2D"); Tell(p.Item2, p.Item1, "OnTriggerExit2D");
            }
        }

        static void Tell(Collider2D to, Collider2D other, string message)
        {
            if (to.gameObject.destroyed) return;
            foreach (var mb in to.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToList())
                Engine.Send(mb, message, other);
        }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Renderer { }

    // Play keeps the state; each event declared for a state calls its function on the object's
    // scripts once the state has played for the event's time.
    public class Animator : Behaviour
    {
        public string state;
        public List<(string state, float time, string function)> events = new List<(string, float, string)>();
        float played;

        public void Play(string stateName)
        {
            state = stateName;
            played = -1;
            Tick(0);
        }

        internal void Tick(float dt)
        {
            float before = played < 0 ? -1 : played;
            played = Math.Max(played, 0) + dt;
            foreach (var e in events.Where(e => e.state == state && e.time > before && e.time <= played).ToList())
                foreach (var mb in gameObject.components.OfType<MonoBehaviour>().ToList())
                    Engine.Send(mb, e.function);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public void Play() { }
    }
}
