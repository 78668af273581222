// A plain stand-in for the Unity engine: 2D physics with plain boxes (no rotation, mass 1).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force) { velocity += force * Time.fixedDeltaTime; }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal Vector2 Min => (Vector2)transform.position + offset - size * 0.5f;
        internal Vector2 Max => (Vector2)transform.position + offset + size * 0.5f;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        const float Eps = 0.001f;
        static readonly Vector2 Gravity = new Vector2(0, -9.81f);
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static IEnumerable<BoxCollider2D> Boxes() { return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList(); }

        static bool Overlaps(BoxCollider2D a, BoxCollider2D b, float margin)
        {
            return a.Min.x < b.Max.x + margin && b.Min.x < a.Max.x + margin && a.Min.y < b.Max.y + margin && b.Min.y < a.Max.y + margin;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Boxes().FirstOrDefault(b => (layerMask & (1 << b.gameObject.layer)) != 0
                && Vector2.Distance(point, new Vector2(Math.Clamp(point.x, b.Min.x, b.Max.x), Math.Clamp(point.y, b.Min.y, b.Max.y))) <= radius);
        }

        // The nearest box along the unbounded ray; one that holds the origin is hit at distance 0.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var b in Boxes())
            {
                float near = 0, far = float.MaxValue;
                foreach (var (o, d, min, max) in new[] { (origin.x, direction.x, b.Min.x, b.Max.x), (origin.y, direction.y, b.Min.y, b.Max.y) })
                {
                    if (d == 0)
                    {
                        if (o < min || o > max)
                            far = -1;
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.collider = b;
                }
            }
            return hit;
        }

        // One fixed step: gravity, moves x and y apart against solid boxes, then the contact messages.
        internal static void Simulate()
        {
            float step = Time.fixedDeltaTime;
            foreach (var body in Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
            {
                body.velocity += Gravity * (body.gravityScale * step);
                var box = body.GetComponent<BoxCollider2D>();
                if (Slide(body, box, new Vector2(body.velocity.x * step, 0)))
                    body.velocity.x = 0;
                if (Slide(body, box, new Vector2(0, body.velocity.y * step)))
                    body.velocity.y = 0;
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var boxes = Boxes();
            foreach (var a in boxes.Where(a => a.GetComponent<Rigidbody2D>() != null))
                foreach (var b in boxes.Where(b => b.gameObject != a.gameObject))
                    if (Overlaps(a, b, a.isTrigger || b.isTrigger ? 0 : Eps))
                        now.Add(a.id < b.id ? (a, b) : (b, a));
            foreach (var (a, b) in now.Except(contacts))
                Tell(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
            foreach (var (a, b) in contacts.Except(now).Where(p => !p.Item1.isTrigger && !p.Item2.isTrigger))
                Tell(a, b, "OnCollisionExit2D");
            contacts = now;
        }

        // A trigger pair's message takes the other collider, a solid pair's a Collision2D.
        static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    behaviour.Send(message, trigger ? other : new Collision2D { collider = other });
        }

        // Moves the body by delta and stops its solid box against any solid box it would overlap.
        static bool Slide(Rigidbody2D body, BoxCollider2D box, Vector2 delta)
        {
            body.transform.position += (Vector3)delta;
            if (box == null || box.isTrigger || (delta.x == 0 && delta.y == 0))
                return false;
            bool stopped = false;
            foreach (var other in Boxes().Where(o => !o.isTrigger && o.gameObject != box.gameObject && Overlaps(box, o, -Eps)))
            {
                stopped = true;
                body.transform.position -= delta.x > 0 ? new Vector3(box.Max.x - other.Min.x, 0, 0)
                    : delta.x < 0 ? new Vector3(box.Min.x - other.Max.x, 0, 0)
                    : delta.y > 0 ? new Vector3(0, box.Max.y - other.Min.y, 0)
                    : new Vector3(0, box.Min.y - other.Max.y, 0);
            }
            return stopped;
        }
    }
}
