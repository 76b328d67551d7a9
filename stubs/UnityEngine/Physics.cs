// Stand-in for the Unity engine's camera and physics: Camera, 2D and 3D colliders as boxes
// (position ± size × |scale| / 2), overlap queries, Rigidbody's explosion force and the wheel
// joints' motors. Nothing moves by itself: no forces, gravity or motion.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Orthographic: the screen's centre is the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Unlike Unity's camera, rotation is ignored and there is no perspective mode.
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 camera = transform.position;
            return new Vector3(camera.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                camera.y + (position.y - Screen.height / 2f) * unitsPerPixel, camera.z + position.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal virtual (Vector2 min, Vector2 max) Box()
        {
            Vector3 centre = transform.position, scale = transform.localScale;
            var half = new Vector2(size.x * Math.Abs(scale.x) / 2, size.y * Math.Abs(scale.y) / 2);
            return (new Vector2(centre.x - half.x, centre.y - half.y), new Vector2(centre.x + half.x, centre.y + half.y));
        }

        internal bool Overlaps(Collider2D other) => Meets(Box(), other.Box());

        internal static bool Meets((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b) =>
            a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };

        internal override (Vector2 min, Vector2 max) Box()
        {
            Vector3 at = transform.position;
            return (new Vector2(at.x + points.Min(p => p.x), at.y + points.Min(p => p.y)),
                new Vector2(at.x + points.Max(p => p.x), at.y + points.Max(p => p.y)));
        }
    }

    public enum CapsuleDirection2D
    {
        Vertical,
        Horizontal
    }

    public static class Physics2D
    {
        /// <summary>The active 2D colliders whose boxes meet the box of that point and size.</summary>
        public static Collider2D[] OverlapCapsuleAll(Vector2 point, Vector2 size, CapsuleDirection2D direction, float angle)
        {
            // The direction and angle arguments are ignored, and the capsule is treated as its
            // bounding box. Colliders near the corners therefore count as hits that Unity's
            // rounded capsule would miss.
            var box = (new Vector2(point.x - size.x / 2, point.y - size.y / 2), new Vector2(point.x + size.x / 2, point.y + size.y / 2));
            return Engine.Live().OfType<Collider2D>().Where(c => Collider2D.Meets(box, c.Box())).ToArray();
        }
    }

    public class Collider : Behaviour
    {
        public Vector3 size = Vector3.one;

        internal (Vector3 min, Vector3 max) Box()
        {
            Vector3 centre = transform.position, scale = transform.localScale;
            var half = new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), size.z * Math.Abs(scale.z)) / 2;
            return (centre - half, centre + half);
        }

        internal bool Overlaps(Collider other)
        {
            var (a, b) = (Box(), other.Box());
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y
                && a.min.z <= b.max.z && b.min.z <= a.max.z;
        }
    }

    public static class Physics
    {
        /// <summary>The active 3D colliders whose boxes meet the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Live().OfType<Collider>().Where(c =>
            {
                var (min, max) = c.Box();
                var closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y),
                    Math.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(closest, position) <= radius;
            }).ToArray();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Adds power × (1 − distance / radius) away from the point; nothing beyond the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            // Unlike Unity, upwardsModifier is ignored and mass plays no part. The push is added
            // straight to velocity, not applied as a force.
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance <= explosionRadius)
            {
                velocity = velocity + away.normalized * (explosionForce * (1 - distance / explosionRadius));
            }
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public class WheelJoint2D : Behaviour
    {
        public JointMotor2D motor;
        public bool useMotor;
    }
}
