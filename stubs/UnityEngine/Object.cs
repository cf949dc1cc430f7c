// Stand-in for the engine's Object: the base of every object the engine stand-in keeps. Like the
// engine's, a destroyed object compares equal to null and is false as a bool.
using System;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = !a, bGone = !b;
            if (aGone || bGone) return aGone && bGone;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Compares references only, so a destroyed object does not Equals null here, though
        /// Unity's Equals matches ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Gives the short type name, as Cube (GameObject); Unity gives the full one, Cube
        /// (UnityEngine.GameObject).
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static Object Instantiate(Object original) { return Runtime.Clone(original); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Runtime.Clone(original);
            Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Destroys at the end of the frame, as the engine does.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj) Runtime.destroyQueue.Add(new Runtime.Doomed { target = obj, due = Time.time + t });
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in Runtime.objects.ToArray())
            {
                if (!Runtime.InScene(g) || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) return g;
                Component c = g.GetComponent(type);
                if (c) return c;
            }
            return null;
        }
    }
}
