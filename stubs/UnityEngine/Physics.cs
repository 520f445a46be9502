// Stands in for UnityEngine.Collider, BoxCollider, Rigidbody and Bounds; the only physics is trigger overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents { get { return size * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public bool Intersects(Bounds b)
        {
            return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y
                && min.z <= b.max.z && max.z >= b.min.z;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        // World box around the collider (a collider without a size is a unit box).
        public virtual Bounds bounds { get { return Box(Vector3.one); } }

        protected Bounds Box(Vector3 size)
        {
            var e = Vector3.Scale(transform.lossyScale, size) * 0.5f;
            var r = transform.rotation;
            Vector3 a = r * new Vector3(e.x, 0f, 0f), b = r * new Vector3(0f, e.y, 0f), c = r * new Vector3(0f, 0f, e.z);
            var half = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x),
                Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
            return new Bounds(transform.position, half * 2f);
        }
    }

    public class BoxCollider : Collider
    {
        /// <summary>
        /// No center field exists here, so bounds are centred on the transform's position; Unity's
        /// BoxCollider offsets them by its center.
        /// </summary>
        public Vector3 size = Vector3.one;

        public override Bounds bounds { get { return Box(size); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    // Each frame: a Rigidbody whose colliders overlap another object's trigger gets OnTriggerEnter once per entry.
    static class Triggers
    {
        internal static HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();

        internal static void Run()
        {
            var live = Engine.Roots.SelectMany(r => r.Tree(false)).ToList();
            var triggers = live.SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.isTrigger).ToList();
            var now = new HashSet<(Rigidbody, Collider)>();
            foreach (var rb in live.SelectMany(g => g.comps.OfType<Rigidbody>()).ToList())
            {
                var own = rb.GetComponentsInChildren<Collider>();
                foreach (var t in triggers)
                {
                    if (!rb || !t || t.transform.IsChildOf(rb.transform)) continue;
                    var hit = own.FirstOrDefault(c => c.bounds.Intersects(t.bounds));
                    if (hit is null || !now.Add((rb, t)) || touching.Contains((rb, t))) continue;
                    Send(rb.go, t);
                    Send(t.go, hit);
                }
            }
            touching = now;
        }

        /// <summary>
        /// Only OnTriggerEnter is called in this stub; Unity also calls OnTriggerStay and
        /// OnTriggerExit.
        /// </summary>
        static void Send(GameObject go, Collider other)
        {
            foreach (var c in go.comps.ToArray())
            {
                var m = c is MonoBehaviour ? Engine.Method(c.GetType(), "OnTriggerEnter", 1) : null;
                if (m != null) Engine.Call(c, m, new object[] { other });
            }
        }
    }
}
