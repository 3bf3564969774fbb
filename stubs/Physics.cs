// A stand-in for the Unity engine (not the engine): plain 2D physics. Bodies fall by gravity and
// move by their velocity, land on the top of static solid boxes, and start trigger overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1;
        public float linearVelocityX { get => linearVelocity.x; set => linearVelocity.x = value; }
        public float linearVelocityY { get => linearVelocity.y; set => linearVelocity.y = value; }
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        internal Vector2 center => transform.position;
        internal abstract Vector2 extents { get; }
        internal abstract float Distance(Vector2 point);

        /// <summary>
        /// Boxes are compared axis-aligned here, ignoring any rotation Unity would account for.
        /// </summary>
        internal bool Overlaps(Collider2D other) =>
            this is CircleCollider2D circle ? other.Distance(center) <= circle.radius
            : other is CircleCollider2D ? other.Overlaps(this)
            : Math.Abs(center.x - other.center.x) <= extents.x + other.extents.x
              && Math.Abs(center.y - other.center.y) <= extents.y + other.extents.y;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 extents => new Vector2(radius, radius);
        internal override float Distance(Vector2 point) => Math.Max(0, (point - center).magnitude - radius);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 extents => size * 0.5f;
        internal override float Distance(Vector2 point) =>
            new Vector2(Math.Max(0, Math.Abs(point.x - center.x) - extents.x), Math.Max(0, Math.Abs(point.y - center.y) - extents.y)).magnitude;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Distance(point) <= radius).ToArray();

        static List<Collider2D> Colliders() =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>().ToList();

        internal static void Step()
        {
            var colliders = Colliders();
            var ground = colliders.Where(c => c is BoxCollider2D && !c.isTrigger && c.GetComponent<Rigidbody2D>() == null).ToList();
            foreach (var body in colliders.Select(c => c.gameObject).Distinct().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.linearVelocity += gravity * (body.gravityScale * Time.deltaTime);
                var before = body.transform.position;
                var after = before + (Vector3)(body.linearVelocity * Time.deltaTime);
                var half = body.GetComponent<Collider2D>().extents;
                foreach (var box in ground)
                {
                    float top = box.center.y + box.extents.y;
                    // A body stops only when it falls through the top of a ground box; sides and
                    // undersides never block it, unlike Unity's 2D physics, which resolves contact
                    // on every side.
                    if (before.y - half.y >= top - 1e-3f && after.y - half.y < top && Math.Abs(after.x - box.center.x) < box.extents.x + half.x)
                    {
                        after.y = top + half.y;
                        body.linearVelocityY = 0;
                    }
                }
                body.transform.position = after;
            }
            // OnTriggerEnter2D goes to both sides when a body's collider starts to overlap a trigger.
            var now = new HashSet<(Collider2D, Collider2D)>();
            // Only OnTriggerEnter2D is sent in this stub; Unity also sends OnTriggerStay2D,
            // OnTriggerExit2D and collision messages.
            foreach (var solid in colliders.Where(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() != null))
                foreach (var trigger in colliders.Where(c => c.isTrigger && c.gameObject != solid.gameObject && c.Overlaps(solid)))
                    if (now.Add((solid, trigger)) && !touching.Contains((solid, trigger)))
                    {
                        Host.Send(trigger.gameObject, "OnTriggerEnter2D", solid);
                        Host.Send(solid.gameObject, "OnTriggerEnter2D", trigger);
                    }
            touching = now;
        }
    }
}
