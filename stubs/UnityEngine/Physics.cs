// Stand-in for the Unity engine: 2D colliders, raycasts, trigger and collision messages and
// rigid bodies that move by their velocity. No gravity and no contact response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public abstract Bounds bounds { get; }

        internal Vector3 Center => transform.position + new Vector3(offset.x * transform.localScale.x, offset.y * transform.localScale.y);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        public override Bounds bounds => new Bounds(Center, new Vector3(Math.Abs(size.x * transform.localScale.x), Math.Abs(size.y * transform.localScale.y)));
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        /// <summary>
        /// Raycasts and contacts in this stub test only these bounds, so a circle acts as the
        /// square around it. Unity tests the circle itself.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                float diameter = 2f * radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));
                return new Bounds(Center, new Vector3(diameter, diameter));
            }
        }
    }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
            set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Velocity changes at once here, scaled by Time.deltaTime in Force mode. Unity stores
            // the force and applies it during the next physics step.
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.deltaTime : 1f);
        }
    }

    public struct RaycastHit2D
    {
        public float distance;
        public Vector2 point;
        public Collider2D collider;

        public Transform transform => collider != null ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics2D
    {
        const float Touch = 0.001f;
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static (Collider2D, Collider2D) Pair(Collider2D a, Collider2D b) => a.id < b.id ? (a, b) : (b, a);

        /// <summary>No trigger or collision messages between these two.</summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add(Pair(collider1, collider2));
        }

        static IEnumerable<Collider2D> Colliders()
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// The nearest enabled, non-trigger collider in the mask; a ray that starts inside a
        /// collider hits it at distance 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var nearest = new RaycastHit2D { distance = float.MaxValue };
            float length = direction.magnitude;
            if (length == 0f)
            {
                return default;
            }
            direction /= length;
            foreach (Collider2D collider in Colliders())
            {
                // Triggers are always skipped here. Unity's raycasts hit triggers too unless
                // Physics2D.queriesHitTriggers is turned off, and it is on by default.
                if (collider.isTrigger || (layerMask & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                float? hit = Enter(collider.bounds, origin, direction, distance);
                if (hit.HasValue && hit.Value < nearest.distance)
                {
                    nearest = new RaycastHit2D { distance = hit.Value, point = origin + direction * hit.Value, collider = collider };
                }
            }
            return nearest.collider != null ? nearest : default;
        }

        static float? Enter(Bounds bounds, Vector2 origin, Vector2 direction, float distance)
        {
            float near = 0f, far = distance;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y };
            float[] min = { bounds.min.x, bounds.min.y }, max = { bounds.max.x, bounds.max.y };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-7f)
                {
                    if (o[axis] < min[axis] || o[axis] > max[axis])
                    {
                        return null;
                    }
                    continue;
                }
                float t1 = (min[axis] - o[axis]) / d[axis], t2 = (max[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return null;
                }
            }
            return near;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            return a.min.x <= b.max.x + Touch && b.min.x <= a.max.x + Touch && a.min.y <= b.max.y + Touch && b.min.y <= a.max.y + Touch;
        }

        internal static void Clear()
        {
            ignored.Clear();
            contacts.Clear();
        }

        /// <summary>Bodies move, then trigger and collision messages for contacts begun and ended.</summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
            {
                Vector2 step = body.velocity * Time.deltaTime;
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
                {
                    step.x = 0f;
                }
                if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
                {
                    step.y = 0f;
                }
                body.transform.position += (Vector3)step;
            }
            var colliders = Colliders().ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = Pair(colliders[i], colliders[j]);
                    // Any two colliders on different objects can touch here, even with no
                    // Rigidbody2D on either. Unity reports contacts only when at least one of the
                    // two has a Rigidbody2D.
                    if (colliders[i].gameObject != colliders[j].gameObject && !ignored.Contains(pair) && Overlap(colliders[i].bounds, colliders[j].bounds))
                    {
                        touching.Add(pair);
                    }
                }
            }
            var before = contacts;
            contacts = touching;
            // Only Enter and Exit are sent; Unity also sends OnTriggerStay2D or OnCollisionStay2D
            // each step while a contact lasts.
            foreach (var pair in before.Where(p => !touching.Contains(p)).ToList())
            {
                Send(pair, "Exit");
            }
            foreach (var pair in touching.Where(p => !before.Contains(p)).ToList())
            {
                Send(pair, "Enter");
            }
        }

        static void Send((Collider2D a, Collider2D b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Engine.SendMessage(pair.a.gameObject, "OnTrigger" + phase + "2D", pair.b);
                Engine.SendMessage(pair.b.gameObject, "OnTrigger" + phase + "2D", pair.a);
            }
            else
            {
                Engine.SendMessage(pair.a.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.b });
                Engine.SendMessage(pair.b.gameObject, "OnCollision" + phase + "2D", new Collision2D { collider = pair.a });
            }
        }
    }
}
