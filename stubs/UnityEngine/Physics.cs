// Stand-in for the engine's physics: raycasts against collider boxes, the step that moves bodies
// and lands them on solid boxes, contacts (OnCollisionEnter) and triggers (OnTriggerEnter,
// OnTriggerStay, OnTriggerExit), with the layer pairs set to ignore each other.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<int> ignored = new HashSet<int>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

        internal static void Reset()
        {
            gravity = new Vector3(0f, -9.81f, 0f);
            ignored.Clear();
            touching.Clear();
            contacts.Clear();
        }

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add(layer1 * 32 + layer2);
            ignored.Add(layer2 * 32 + layer1);
        }

        static bool Ignored(Collider a, Collider b) { return ignored.Contains(a.gameObject.layer * 32 + b.gameObject.layer); }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject g in Runtime.objects.ToArray())
                foreach (Component c in g.components)
                    if (c is Collider && ((Collider)c).Live) list.Add((Collider)c);
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>The nearest collider along the ray, triggers included, leaving out any the ray starts in.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            // Colliders on every layer can be hit here, unlike the engine, whose default layer
            // mask leaves out the Ignore Raycast layer.
            foreach (Collider c in Colliders())
            {
                Vector3 min, max;
                // Every collider counts as the axis-aligned box GetBounds gives, unlike the
                // engine, which tests each collider's own shape.
                c.GetBounds(out min, out max);
                if (Inside(origin, min, max)) continue;
                float enter = 0f, exit = best;
                if (!Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit)) continue;
                if (!Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit)) continue;
                if (!Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit)) continue;
                if (hitInfo.collider != null && enter >= best) continue;
                best = enter;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }

        static bool Inside(Vector3 p, Vector3 min, Vector3 max)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
            enter = Math.Max(enter, t1);
            exit = Math.Min(exit, t2);
            return enter <= exit;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin, amax, bmin, bmax;
            a.GetBounds(out amin, out amax);
            b.GetBounds(out bmin, out bmax);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            HashSet<Tuple<Collider, Collider>> nowContacts = new HashSet<Tuple<Collider, Collider>>();
            foreach (GameObject g in Runtime.objects.ToArray())
            {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body == null || !Runtime.InScene(g) || !g.activeInHierarchy) continue;
                Move(body, colliders, dt, nowContacts);
            }
            contacts = nowContacts;
            Triggers(colliders);
        }

        static void Move(Rigidbody body, List<Collider> colliders, float dt, HashSet<Tuple<Collider, Collider>> nowContacts)
        {
            Vector3 v = body.velocity + body.force / body.mass * dt;
            body.force = Vector3.zero;
            if (body.useGravity) v += gravity * dt;
            List<Collider> own = colliders.FindAll(c => !c.isTrigger && c.attachedRigidbody == body);
            Dictionary<Collider, float> bottoms = new Dictionary<Collider, float>();
            foreach (Collider c in own)
            {
                Vector3 min, max;
                c.GetBounds(out min, out max);
                bottoms[c] = min.y;
            }
            body.transform.position += v * dt;
            foreach (Collider c in own)
                foreach (Collider other in colliders)
                {
                    if (other.isTrigger || other.attachedRigidbody == body || Ignored(c, other) || !Overlap(c, other)) continue;
                    Vector3 min, max, omin, omax;
                    c.GetBounds(out min, out max);
                    other.GetBounds(out omin, out omax);
                    // Only a body coming down onto the top of a solid box, its bottom within 0.05
                    // of that top, is lifted out; an overlap from the side or below stays put,
                    // unlike the engine, which pushes bodies apart in any direction.
                    if (v.y <= 0f && bottoms[c] >= omax.y - 0.05f)
                    {
                        body.transform.position += new Vector3(0f, omax.y - min.y, 0f);
                        v.y = 0f;
                    }
                    Tuple<Collider, Collider> pair = Tuple.Create(c, other);
                    nowContacts.Add(pair);
                    // Only OnCollisionEnter is sent, its Collision filled with just the other
                    // collider; the engine also sends OnCollisionStay and OnCollisionExit.
                    if (!contacts.Contains(pair))
                    {
                        Runtime.Send(body.gameObject, "OnCollisionEnter", new Collision { collider = other });
                        Runtime.Send(other.gameObject, "OnCollisionEnter", new Collision { collider = c });
                    }
                }
            body.velocity = v;
        }

        static void Triggers(List<Collider> colliders)
        {
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // No Rigidbody is needed for trigger messages here, unlike the engine, which
                    // sends them only when one of the pair has one.
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || Ignored(a, b)) continue;
                    Rigidbody ra = a.attachedRigidbody;
                    if (ra != null && ra == b.attachedRigidbody) continue;
                    if (Overlap(a, b)) now.Add(Tuple.Create(a, b));
                }
            foreach (Tuple<Collider, Collider> pair in now)
                Notify(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (Tuple<Collider, Collider> pair in touching)
                if (!now.Contains(pair) && pair.Item1 && pair.Item2) Notify(pair, "OnTriggerExit");
            touching = now;
        }

        static void Notify(Tuple<Collider, Collider> pair, string message)
        {
            Tell(pair.Item1, pair.Item2, message);
            Tell(pair.Item2, pair.Item1, message);
        }

        /// <summary>The collider's own object hears it, and so does its body's object.</summary>
        static void Tell(Collider receiver, Collider other, string message)
        {
            if (!receiver || !other) return;
            Runtime.Send(receiver.gameObject, message, other);
            Rigidbody body = receiver.attachedRigidbody;
            if (body != null && body.gameObject != receiver.gameObject) Runtime.Send(body.gameObject, message, other);
        }
    }
}
