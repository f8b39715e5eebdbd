// Stand-in for the Unity engine's 2D physics (UnityEngine): box colliders, contacts, line casts, layers and
// bodies. It is no physics engine: there is no gravity, and a body's velocity is kept, not followed.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    /// <summary>An axis-aligned box at its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        private Vector2 Min => (Vector2)transform.position + offset - size / 2f;
        private Vector2 Max => (Vector2)transform.position + offset + size / 2f;

        internal bool Overlaps(BoxCollider2D other) =>
            Min.x <= other.Max.x && other.Min.x <= Max.x && Min.y <= other.Max.y && other.Min.y <= Max.y;

        // The part of the segment a-b (0 to 1) where it first enters the box, if it does.
        internal float? Crossed(Vector2 a, Vector2 b)
        {
            float enter = 0f, leave = 1f;
            for (int i = 0; i < 2; i++)
            {
                float start = a[i], step = b[i] - a[i];
                if (step == 0f)
                {
                    if (start < Min[i] || start > Max[i]) return null;
                    continue;
                }
                float t0 = (Min[i] - start) / step, t1 = (Max[i] - start) / step;
                enter = Math.Max(enter, Math.Min(t0, t1));
                leave = Math.Min(leave, Math.Max(t0, t1));
                if (enter > leave) return null;
            }
            return enter;
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public enum ForceMode2D { Force, Impulse }

    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The first enabled collider, on a layer in the mask, that the segment from start to end crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = Engine.Boxes()
                .Where(box => (layerMask & 1 << box.gameObject.layer) != 0)
                .Select(box => (box, t: box.Crossed(start, end)))
                .Where(h => h.t.HasValue)
                .OrderBy(h => h.t.Value)
                .FirstOrDefault();
            return new RaycastHit2D { collider = hit.box };
        }
    }

    public static class LayerMask
    {
        /// <summary>The project's layer names, by number; the game names its own layers here.</summary>
        public static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default";
        }

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }
}
