// Engine stand-in: 2D physics objects that keep their values (bodies, colliders, joints) and the
// queries the scripts make (Raycast, RaycastAll, OverlapCircleAll, OverlapPoint) tested against box,
// circle and edge colliders. Nothing is simulated; the host delivers contacts and triggers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public sealed class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public float gravityScale = 1f;
        public float mass = 1f;
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public Vector2 centerOfMass { get; set; }

        public void AddTorque(float torque)
        {
            // Angular velocity changes at once by torque times the fixed step over mass. Unity's
            // AddTorque is applied in the next physics step and is scaled by the body's inertia,
            // not its mass.
            angularVelocity += torque * Time.fixedDeltaTime / Mathf.Max(mass, 1e-4f);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Velocity changes at once in both modes, with Force scaled by the fixed step. In
            // Unity, a Force push is accumulated and shows in velocity only after the next physics
            // step.
            float scale = mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime;
            velocity = velocity + force * (scale / Mathf.Max(mass, 1e-4f));
        }
    }

    public sealed class PhysicsMaterial2D : Object
    {
        public float friction = 0.4f;
        public float bounciness;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;

        internal Vector2 Local(Vector2 world) { return transform.InverseTransformPoint(world); }

        internal virtual bool Contains(Vector2 localPoint) { return false; }

        /// <summary>The ray's first entry, as a fraction of direction, in local space; negative for none.</summary>
        internal virtual float Enter(Vector2 localOrigin, Vector2 localDirection) { return -1f; }

        internal virtual Vector2[] Corners() { return new Vector2[] { offset }; }

        public Bounds bounds
        {
            get
            {
                Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
                foreach (Vector2 corner in Corners())
                {
                    Vector2 w = transform.TransformPoint(corner);
                    min = new Vector2(Math.Min(min.x, w.x), Math.Min(min.y, w.y));
                    max = new Vector2(Math.Max(max.x, w.x), Math.Max(max.y, w.y));
                }
                return new Bounds(new Vector3(min.x, min.y, transform.position.z), new Vector3(max.x, max.y, transform.position.z));
            }
        }

        public bool OverlapPoint(Vector2 point) { return Contains(Local(point)); }

        internal float Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 o = Local(origin);
            Vector2 d = Local(origin + direction) - o;
            return Contains(o) ? 0f : Enter(o, d);
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool Contains(Vector2 p)
        {
            return Math.Abs(p.x - offset.x) <= size.x * 0.5f && Math.Abs(p.y - offset.y) <= size.y * 0.5f;
        }

        internal override float Enter(Vector2 o, Vector2 d)
        {
            float near = float.MinValue, far = float.MaxValue;
            float[] origin = { o.x - offset.x, o.y - offset.y }, dir = { d.x, d.y }, half = { size.x * 0.5f, size.y * 0.5f };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (Math.Abs(origin[i]) > half[i])
                        return -1f;
                    continue;
                }
                float t1 = (-half[i] - origin[i]) / dir[i], t2 = (half[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0f ? near : -1f;
        }

        internal override Vector2[] Corners()
        {
            Vector2 h = size * 0.5f;
            return new Vector2[] { offset - h, offset + h, offset + new Vector2(h.x, -h.y), offset + new Vector2(-h.x, h.y) };
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 p) { return (p - offset).sqrMagnitude <= radius * radius; }

        internal override float Enter(Vector2 o, Vector2 d)
        {
            Vector2 m = o - offset;
            float a = Vector2.Dot(d, d), b = Vector2.Dot(m, d), c = Vector2.Dot(m, m) - radius * radius;
            float disc = b * b - a * c;
            if (a < 1e-12f || disc < 0f)
                return -1f;
            float t = (-b - (float)Math.Sqrt(disc)) / a;
            return t >= 0f ? t : -1f;
        }

        internal override Vector2[] Corners()
        {
            return new Vector2[] { offset - new Vector2(radius, radius), offset + new Vector2(radius, radius) };
        }
    }

    public sealed class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

        internal override float Enter(Vector2 o, Vector2 d)
        {
            float best = -1f;
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector2 a = points[i] + offset, e = points[i + 1] - points[i];
                float denominator = d.x * e.y - d.y * e.x;
                if (Math.Abs(denominator) < 1e-12f)
                    continue;
                Vector2 w = a - o;
                float t = (w.x * e.y - w.y * e.x) / denominator, s = (w.x * d.y - w.y * d.x) / denominator;
                if (t >= 0f && s >= 0f && s <= 1f && (best < 0f || t < best))
                    best = t;
            }
            return best;
        }

        internal float Distance(Vector2 p)
        {
            float best = float.MaxValue;
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector2 a = transform.TransformPoint(points[i] + offset), b = transform.TransformPoint(points[i + 1] + offset);
                Vector2 e = b - a;
                float t = e.sqrMagnitude < 1e-12f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, e) / e.sqrMagnitude);
                best = Math.Min(best, Vector2.Distance(p, a + e * t));
            }
            return best;
        }

        internal override Vector2[] Corners() { return points.Length > 0 ? points : base.Corners(); }
    }

    public class Collision2D
    {
        readonly GameObject other;
        readonly Vector2 velocity;
        readonly ContactPoint2D[] points;

        internal Collision2D(GameObject other, Vector2 relativeVelocity, Vector2 point)
        {
            this.other = other;
            velocity = relativeVelocity;
            points = new ContactPoint2D[] { new ContactPoint2D(point) };
        }

        public GameObject gameObject { get { return other; } }
        public Transform transform { get { return other.transform; } }
        public Collider2D collider { get { return other.GetComponent<Collider2D>(); } }
        public ContactPoint2D[] contacts { get { return points; } }
        public Vector2 relativeVelocity { get { return velocity; } }
    }

    public struct ContactPoint2D
    {
        readonly Vector2 contact;
        internal ContactPoint2D(Vector2 point) { contact = point; }
        public Vector2 point { get { return contact; } }
    }

    public struct RaycastHit2D
    {
        Collider2D hitCollider;
        Vector2 hitPoint;
        float hitDistance;

        internal RaycastHit2D(Collider2D collider, Vector2 point, float distance)
        {
            hitCollider = collider;
            hitPoint = point;
            hitDistance = distance;
        }

        public Collider2D collider { get { return hitCollider; } }
        public Vector2 point { get { return hitPoint; } }
        public float distance { get { return hitDistance; } }
        public Transform transform { get { return hitCollider == null ? null : hitCollider.transform; } }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor;
        public Vector2 connectedAnchor;
    }

    public sealed class DistanceJoint2D : AnchoredJoint2D
    {
        public float distance = 1f;
    }

    public struct JointSuspension2D
    {
        public float dampingRatio { get; set; }
        public float frequency { get; set; }
        public float angle { get; set; }
    }

    public struct JointMotor2D
    {
        public float motorSpeed { get; set; }
        public float maxMotorTorque { get; set; }
    }

    public sealed class WheelJoint2D : AnchoredJoint2D
    {
        public JointSuspension2D suspension = new JointSuspension2D { dampingRatio = 0.7f, frequency = 2f, angle = 90f };
        public JointMotor2D motor;
        public bool useMotor;
    }

    public sealed class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        const int IgnoreRaycastLayer = 2;

        static IEnumerable<Collider2D> Colliders()
        {
            foreach (Object o in Engine.Find(typeof(Collider2D), false))
            {
                Collider2D c = (Collider2D)o;
                // Colliders on layer 2 are left out of every query here, even OverlapCircleAll
                // with a mask that includes that layer. Unity drops that layer only through the
                // default raycast mask, so an explicit mask can still find them.
                if (c.enabled && c.gameObject.layer != IgnoreRaycastLayer)
                    yield return c;
            }
        }

        static List<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            Vector2 unit = direction.normalized;
            foreach (Collider2D c in Colliders())
            {
                if (unit == Vector2.zero)
                {
                    if (c.OverlapPoint(origin))
                        hits.Add(new RaycastHit2D(c, origin, 0f));
                    continue;
                }
                float t = c.Cast(origin, unit);
                if (t >= 0f && t <= distance)
                    hits.Add(new RaycastHit2D(c, origin + unit * t, t));
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            List<RaycastHit2D> hits = Cast(origin, direction, float.PositiveInfinity);
            return hits.Count > 0 ? hits[0] : new RaycastHit2D();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            return Cast(origin, direction, distance).ToArray();
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                EdgeCollider2D edge = c as EdgeCollider2D;
                bool hit = edge != null ? edge.Distance(point) <= radius : c.OverlapPoint(point);
                // A box or circle counts only if it holds the centre or one of eight points spaced
                // evenly on the rim, so a smaller collider lying inside the circle between those
                // points is missed. Unity tests the full shape overlap.
                for (int i = 0; !hit && edge == null && i < 8; i++)
                {
                    float a = i * Mathf.PI / 4f;
                    hit = c.OverlapPoint(point + new Vector2(Mathf.Cos(a), Mathf.Sin(a)) * radius);
                }
                if (hit)
                    found.Add(c);
            }
            return found.ToArray();
        }
    }
}
