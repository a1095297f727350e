// Stand-in for Unity's physics, plain: every collider is a sphere around its transform (radius,
// default 0.5, scaled by the transform). OverlapSphere and Raycast test against those spheres. Once
// a fixed step, bodies with a Rigidbody move under their forces and gravity down to the ground
// (y = 0); pairs that start to overlap send OnTriggerEnter (when either is a trigger) or
// OnCollisionEnter (when either has a Rigidbody) to both objects, and OnTriggerExit when they part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Collider : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set => enabledValue = value;
        }

        public bool isTrigger { get; set; }
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    foreach (Component c in t.gameObject.components)
                        if (c is Rigidbody rb)
                            return rb;
                return null;
            }
        }

        internal bool Live => enabledValue && !destroyed && gameObject.activeInHierarchy;
        internal Vector3 WorldCenter => transform.TransformPoint(center);

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public sealed class SphereCollider : Collider { }

    public sealed class BoxCollider : Collider { }

    public sealed class CapsuleCollider : Collider { }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic)
                return;
            switch (mode)
            {
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
                case ForceMode.Force:
                    velocity += force / mass * Time.fixedDeltaTime;
                    break;
                default:
                    velocity += force * Time.fixedDeltaTime;
                    break;
            }
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // Unity divides torque by the inertia tensor and adds a VelocityChange torque
            // unchanged; this stub divides only an Impulse by mass and scales every other mode,
            // VelocityChange too, by the fixed step.
            if (!isKinematic)
                angularVelocity += mode == ForceMode.Impulse ? torque / mass : torque * Time.fixedDeltaTime;
        }

        /// <summary>A push away from the blast, weaker with distance, nothing beyond the radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            float d = away.magnitude;
            if (d > radius)
                return;
            // The push goes in as an Impulse, while Unity's AddExplosionForce defaults to
            // ForceMode.Force; this stub also takes no upwards modifier and no mode.
            AddForce((d > 1e-4f ? away / d : Vector3.up) * force * (1 - d / radius), ForceMode.Impulse);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Add(Component c)
        {
            if (c is Collider col)
                colliders.Add(col);
            else if (c is Rigidbody rb)
                bodies.Add(rb);
        }

        internal static void Remove(Component c)
        {
            if (c is Collider col)
                colliders.Remove(col);
            else if (c is Rigidbody rb)
                bodies.Remove(rb);
        }

        internal static void Reset()
        {
            colliders.Clear();
            bodies.Clear();
            contacts.Clear();
        }

        static bool InMask(Collider c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1, QueryTriggerInteraction query = QueryTriggerInteraction.UseGlobal) =>
            colliders.Where(c => c.Live && InMask(c, layerMask) && !(c.isTrigger && query == QueryTriggerInteraction.Ignore)
                                 && Vector3.Distance(c.WorldCenter, position) <= radius + c.WorldRadius).ToArray();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1,
            QueryTriggerInteraction query = QueryTriggerInteraction.UseGlobal)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in colliders)
            {
                if (!c.Live || !InMask(c, layerMask) || c.isTrigger && query == QueryTriggerInteraction.Ignore)
                    continue;
                // Nearest t >= 0 with |origin + t d - centre| = radius.
                Vector3 oc = origin - c.WorldCenter;
                float r = c.WorldRadius, b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - r * r);
                if (disc < 0)
                    continue;
                float s = (float)Math.Sqrt(disc), t = -b - s;
                // From inside a sphere the near root is negative and the far one is taken, so the
                // cast hits that collider; Unity's Raycast misses colliders that contain its
                // origin.
                if (t < 0)
                    t = -b + s;
                if (t < 0 || t > maxDistance || t >= best)
                    continue;
                best = t;
                hit = new RaycastHit { collider = c, distance = t, point = origin + d * t };
            }
            return hit.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1) =>
            Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);

        /// <summary>One fixed step: bodies move, then new and ended overlaps send their messages.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody rb in bodies.ToArray())
            {
                if (rb.isKinematic || rb.destroyed || !rb.gameObject.activeInHierarchy)
                    continue;
                rb.velocity += gravity * dt;
                Vector3 p = rb.transform.position + rb.velocity * dt;
                if (p.y < 0)
                {
                    // Unity has no built-in ground; here landing clears the vertical speed and
                    // keeps 80% of the horizontal speed, so grounded bodies slow each step.
                    p.y = 0;
                    rb.velocity = new Vector3(rb.velocity.x * 0.8f, 0, rb.velocity.z * 0.8f);
                }
                rb.transform.position = p;
            }

            // Only pairs with a trigger or a moving body in them can start to touch.
            Collider[] live = colliders.Where(c => c.Live).ToArray();
            // A trigger counts as active on its own, so it meets static colliders with no
            // Rigidbody on either side, a pair for which Unity sends no trigger message.
            bool[] active = live.Select(c => c.isTrigger || c.attachedRigidbody is Rigidbody rb && !rb.isKinematic).ToArray();
            Vector3[] centres = live.Select(c => c.WorldCenter).ToArray();
            float[] radii = live.Select(c => c.WorldRadius).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    if (!active[i] && !active[j])
                        continue;
                    if (Vector3.Distance(centres[i], centres[j]) > radii[i] + radii[j])
                        continue;
                    Collider a = live[i], b = live[j];
                    if (a.transform.root != b.transform.root)
                        now.Add((a, b));
                }
            foreach (var (a, b) in now)
                if (!contacts.Contains((a, b)))
                    Touch(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
            // Unity also sends OnCollisionExit and the Stay messages; this stub never does.
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger))
                    Touch(a, b, "OnTriggerExit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Touch(Collider a, Collider b, string message)
        {
            bool collision = message == "OnCollisionEnter";
            a.gameObject.SendMessage(message, collision ? (object)new Collision { collider = b } : b, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, collision ? (object)new Collision { collider = a } : a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
