// Stand-in for the Unity engine, not the engine: plain box colliders, rays, the character
// controller and rigidbodies that fall and rest on solid colliders. There is no automatic trigger
// or collision detection: hosts send OnTriggerEnter, OnCollisionEnter and the like with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags { None = 0, Below = 4 }
    public enum ForceMode { Impulse }

    /// <summary>Every collider is a box: center and size, scaled and placed by its transform.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

        internal virtual Vector3 Size { get { return size; } }
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 s = transform.localScale;
            for (var p = transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
            Vector3 e = Vector3.Scale(s, Size) / 2;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            min = c - e; max = c + e;
        }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
        public Collider collider;
        public Transform transform { get { return gameObject.transform; } }
        public Vector3 moveDirection;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static IEnumerable<Collider> All()
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (var c in All())
            {
                c.Box(out var min, out var max);
                if (Slab(origin, d, min, max, out var dist) && dist <= best)
                {
                    best = dist; found = true;
                    hitInfo = new RaycastHit { distance = dist, point = origin + d * dist, collider = c };
                }
            }
            return found;
        }

        // The entry distance of a ray into a box; a ray that starts inside the box does not hit it.
        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float dist)
        {
            float tmin = 0, tmax = float.PositiveInfinity;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            bool inside = true;
            dist = 0;
            for (int i = 0; i < 3; i++)
            {
                if (oo[i] < lo[i] || oo[i] > hi[i]) inside = false;
                if (Math.Abs(dd[i]) < 1e-8f)
                {
                    if (oo[i] < lo[i] || oo[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                if (t1 > t2) { var t = t1; t1 = t2; t2 = t; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            dist = tmin;
            return !inside;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return All().Where(c =>
            {
                c.Box(out var min, out var max);
                var p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                return (p - position).sqrMagnitude <= radius * radius;
            }).ToArray();
        }

        /// <summary>
        /// Both overloads do nothing, since nothing here collides on its own; in Unity the pair
        /// would stop colliding.
        /// </summary>
        public static void IgnoreCollision(Collider a, Collider b) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }

        // The highest top of a solid box under the point, between the old and the new height.
        internal static bool Ground(Component self, Vector3 foot, float fromY, out float top)
        {
            top = float.NegativeInfinity;
            var root = self.transform;
            while (root.parent != null) root = root.parent;
            foreach (var c in All())
            {
                if (c.isTrigger || c.transform == root || c.transform.IsChildOf(root)) continue;
                c.Box(out var min, out var max);
                if (foot.x < min.x || foot.x > max.x || foot.z < min.z || foot.z > max.z) continue;
                if (max.y <= fromY + 0.01f && max.y >= foot.y - 0.01f && max.y > top) top = max.y;
            }
            return top > float.NegativeInfinity;
        }
    }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public Vector3 velocity;
        public bool isGrounded;
        public CollisionFlags collisionFlags;
        internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }

        /// <summary>Moves the transform, stopping on a collider below.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 end = start + motion;
            float bottom = center.y - height / 2;
            collisionFlags = CollisionFlags.None;
            if (motion.y <= 0 && Physics.Ground(this, new Vector3(end.x, end.y + bottom, end.z), start.y + bottom, out var top))
            {
                end.y = top - bottom;
                collisionFlags = CollisionFlags.Below;
            }
            transform.position = end;
            isGrounded = collisionFlags == CollisionFlags.Below;
            velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;

        /// <summary>
        /// The force goes straight into velocity with no mass or time step, unlike Unity's default
        /// mode, which applies it over the frame and divides it by mass.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force; }
        /// <summary>
        /// The angular velocity is only stored: no code here turns the transform with it, unlike
        /// Unity, where the body spins.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque) { angularVelocity += transform.rotation * torque; }
        /// <summary>
        /// The mode is ignored, and no mass is used.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
        {
            AddExplosionForce(force, position, radius, upwardsModifier);
        }
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0f)
        {
            Vector3 d = transform.position - position;
            if (radius > 0 && d.magnitude > radius) return;
            float falloff = radius > 0 ? 1 - d.magnitude / radius : 1;
            Vector3 dir = (d.normalized + Vector3.up * upwardsModifier).normalized;
            velocity += dir * force * falloff;
        }
        /// <summary>Falls under Physics.gravity and stops on the top of a solid collider below.</summary>
        internal override void Tick()
        {
            if (isKinematic) return;
            velocity += Physics.gravity * Time.deltaTime;
            Vector3 start = transform.position;
            Vector3 end = start + velocity * Time.deltaTime;
            float bottom = 0;
            var box = GetComponent<Collider>();
            if (box != null) { box.Box(out var min, out _); bottom = min.y - start.y; }
            if (velocity.y <= 0 && Physics.Ground(this, new Vector3(end.x, end.y + bottom, end.z), start.y + bottom, out var top))
            {
                end.y = top - bottom;
                velocity = Vector3.zero;
            }
            transform.position = end;
        }
    }
}
