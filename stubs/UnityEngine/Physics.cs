// Stands in for part of the Unity engine: plain physics with boxes, raycasts and an orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// Moved only by velocity in Physics.Step, with no gravity, drag or spin, unlike Unity's
        /// Rigidbody, which falls under gravity by default.
        /// </summary>
        public Vector3 velocity;
        public float mass = 1;
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
    }

    /// <summary>A box of the given size (scaled with its object) around its object, not turned with it.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        internal Vector3 Half => Vector3.Scale(size, transform.lossyScale) / 2;
    }

    public class ParticleSystem : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        class Box
        {
            public Collider c; public Rigidbody body; public Vector3 lo, hi;
            public bool Overlaps(Box o) => lo.x < o.hi.x && o.lo.x < hi.x && lo.y < o.hi.y && o.lo.y < hi.y && lo.z < o.hi.z && o.lo.z < hi.z;
        }

        static List<Box> Boxes() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
            .Select(c => new Box { c = c, body = c.GetComponent<Rigidbody>(), lo = c.transform.position - c.Half, hi = c.transform.position + c.Half }).ToList();

        /// <summary>The nearest non-trigger collider ahead of the ray's origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            // Triggers are always skipped, whereas Unity's raycasts also hit trigger colliders by
            // default.
            foreach (var b in Boxes().Where(b => !b.c.isTrigger))
            {
                float near = float.MinValue, far = float.MaxValue;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(b.lo, axis), hi = Get(b.hi, axis);
                    if (d == 0) { if (o < lo || o > hi) far = -1; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far && near >= 0 && near < best) { best = near; hit.collider = b.c; }
            }
            return hit.collider != null;
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;

        /// <summary>Moves the bodies, then sends the enter, exit and particle messages of the frame.</summary>
        internal static void Step(float dt)
        {
            foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                body.transform.position += body.velocity * dt;
            var boxes = Boxes();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Box a = boxes[i], b = boxes[j];
                    if (a.body == null && b.body == null || !a.Overlaps(b)) continue;
                    now.Add((a.c, b.c));
                    if (!touching.Contains((a.c, b.c))) Enter(a, b);
                }
            // Only pairs with a trigger get an exit message; OnCollisionExit and the Stay messages
            // are never sent, unlike in Unity.
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Engine.Send(a.gameObject, "OnTriggerExit", b);
                    Engine.Send(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
            foreach (var p in boxes.Where(b => b.c.GetComponent<ParticleSystem>() != null))
                foreach (var b in boxes.Where(b => b != p && b.Overlaps(p)))
                    Engine.Send(b.c.gameObject, "OnParticleCollision", p.c.gameObject);
        }

        static void Enter(Box a, Box b)
        {
            if (a.c.isTrigger || b.c.isTrigger)
            {
                Engine.Send(a.c.gameObject, "OnTriggerEnter", b.c);
                Engine.Send(b.c.gameObject, "OnTriggerEnter", a.c);
                return;
            }
            if (a.body != null && b.body != null)
            {
                // A perfectly elastic exchange of velocities with no pushing apart, whereas
                // Unity's solver with default materials does not bounce.
                float m1 = a.body.mass, m2 = b.body.mass;
                Vector3 v1 = a.body.velocity, v2 = b.body.velocity;
                a.body.velocity = ((m1 - m2) * v1 + 2 * m2 * v2) / (m1 + m2);
                b.body.velocity = ((m2 - m1) * v2 + 2 * m1 * v1) / (m1 + m2);
            }
            Engine.Send(a.c.gameObject, "OnCollisionEnter", new Collision { gameObject = b.c.gameObject });
            Engine.Send(b.c.gameObject, "OnCollisionEnter", new Collision { gameObject = a.c.gameObject });
        }

        internal static void Clear() => touching.Clear();
    }

    /// <summary>An orthographic camera: the screen's height spans twice orthographicSize.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 1000 by 1000, unlike Unity, where these follow the screen and cannot be set.
        /// </summary>
        public int pixelWidth = 1000, pixelHeight = 1000;

        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float Unit => 2 * orthographicSize / pixelHeight;

        public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position
            + transform.right * ((point.x - pixelWidth / 2f) * Unit) + transform.up * ((point.y - pixelHeight / 2f) * Unit), transform.forward);

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var d = point - transform.position;
            return new Vector3(pixelWidth / 2f + Vector3.Dot(d, transform.right) / Unit,
                pixelHeight / 2f + Vector3.Dot(d, transform.up) / Unit, Vector3.Dot(d, transform.forward));
        }
    }
}
