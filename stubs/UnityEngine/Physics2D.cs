// Stand-in for the Unity engine's 2D physics: bodies move by their velocity under gravity and come
// to rest (friction stops them) on top of solid colliders; trigger overlaps send OnTriggerEnter2D and OnTriggerExit2D;
// OverlapCircle queries colliders by layer. Colliders are axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;

        /// <summary>Force acts for one step: it adds force times the step over the mass.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
            => velocity += force * (Time.deltaTime / mass);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1f, 1f);

        internal Rigidbody2D attachedBody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
                return null;
            }
        }

        internal (float minX, float minY, float maxX, float maxY) Bounds()
        {
            var s = transform.lossyScale;
            var c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y);
            float hx = Math.Abs(size.x * s.x) / 2f, hy = Math.Abs(size.y * s.y) / 2f;
            return (c.x - hx, c.y - hy, c.x + hx, c.y + hy);
        }

        internal bool Overlaps(Collider2D other)
        {
            var a = Bounds();
            var b = other.Bounds();
            return a.minX < b.maxX && b.minX < a.maxX && a.minY < b.maxY && b.minY < a.maxY;
        }
    }

    public class BoxCollider2D : Collider2D { }

    /// <summary>Treated as the box of its size and offset.</summary>
    public class PolygonCollider2D : Collider2D { }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        internal static readonly HashSet<(Collider2D, Collider2D)> pairs = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Engine.Find<Collider2D>().Where(c => c.IsLive).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var b = c.Bounds();
                float dx = point.x - Math.Clamp(point.x, b.minX, b.maxX), dy = point.y - Math.Clamp(point.y, b.minY, b.maxY);
                if (dx * dx + dy * dy <= radius * radius) return c;
            }
            return null;
        }

        internal static void Simulate(float dt)
        {
            var colliders = Colliders();
            foreach (var body in Engine.Find<Rigidbody2D>().ToList())
            {
                // Only the y part of gravity is applied. Unity applies the whole gravity vector,
                // so a sideways Physics2D.gravity has no effect here.
                body.velocity.y += gravity.y * body.gravityScale * dt;
                // Only the first solid collider on the body's own object counts; Unity also uses
                // colliders on child objects.
                var solid = colliders.FirstOrDefault(c => !c.isTrigger && c.gameObject == body.gameObject);
                float bottom = solid != null ? solid.Bounds().minY : 0f;
                body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt);
                // A body is stopped only when it lands on a top face. Unlike in Unity, nothing
                // blocks it from the side or from below.
                if (solid == null || body.velocity.y > 0f) continue;
                foreach (var ground in colliders.Where(c => !c.isTrigger && c.attachedBody != body))
                {
                    var me = solid.Bounds();
                    var g = ground.Bounds();
                    if (me.minX < g.maxX && g.minX < me.maxX && bottom >= g.maxY - 0.01f && me.minY < g.maxY)
                    {
                        body.transform.position += new Vector3(0f, g.maxY - me.minY);
                        body.velocity = Vector2.zero;
                    }
                }
            }
            Triggers(colliders);
        }

        static void Triggers(List<Collider2D> colliders)
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Unity sends trigger messages only when at least one of the two has a
                    // Rigidbody2D; here two colliders with no body also trigger. OnTriggerStay2D
                    // is never sent.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    var body = a.attachedBody;
                    if (body != null && body == b.attachedBody) continue;
                    if (!a.Overlaps(b)) continue;
                    var pair = a.isTrigger ? (a, b) : (b, a);
                    now.Add(pair);
                    if (!pairs.Contains(pair)) Tell(pair, "OnTriggerEnter2D");
                }
            foreach (var pair in pairs.Where(p => !now.Contains(p)).ToList())
                if (pair.Item1.IsLive && pair.Item2.IsLive) Tell(pair, "OnTriggerExit2D");
            pairs.Clear();
            pairs.UnionWith(now);
        }

        // The trigger's scripts hear of it first.
        static void Tell((Collider2D trigger, Collider2D other) pair, string message)
        {
            Engine.Broadcast(pair.trigger.gameObject, message, pair.other);
            Engine.Broadcast(pair.other.gameObject, message, pair.trigger);
        }
    }
}
