// Stand-in for the engine's GameObject: a named, tagged object holding its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool asset;
        internal bool kept;
        readonly Transform ownTransform;

        /// <summary>
        /// Any string is accepted here; Unity throws when a tag that is not defined is set.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            objectName = name;
            asset = Runtime.assetMode;
            ownTransform = new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            Runtime.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Runtime.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            // DisallowMultipleComponent is not checked here; Unity refuses a second such script on
            // one object.
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            if (c is MonoBehaviour) Runtime.Wake((MonoBehaviour)c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>Components of this object and its descendants that are active in the hierarchy.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components)
                if (!c.destroyed && c is T) found.Add((T)(object)c);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), found);
        }

        /// <summary>Calls the named method on every script of this object, with the value if the method takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // The object's own active state is not checked here; Unity sends no messages to an
            // inactive object.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                {
                    if (value != null && Runtime.Find(c.GetType(), methodName, 1) != null) Runtime.Call(c, methodName, value);
                    else Runtime.Call(c, methodName);
                }
        }

        /// <summary>
        /// Matches the whole name only; Unity also takes a path such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Runtime.objects)
                if (g.objectName == name && Runtime.InScene(g) && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here; Unity throws.
            foreach (GameObject g in Runtime.objects)
                if (g.tag == tag && Runtime.InScene(g) && g.activeInHierarchy) return g;
            return null;
        }
    }
}
