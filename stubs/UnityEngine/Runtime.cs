// Stand-in for the engine's player loop: the objects of the running scene, the scripts' life
// cycle (Awake, OnEnable, Start, FixedUpdate, Update, OnGUI, OnDisable, OnDestroy), messages by
// name, Instantiate, Destroy at the end of the frame and level loading, with OnLevelWasLoaded
// (the level's index in the host's scene order) once the new level's objects are awake. Host
// drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        internal class Doomed
        {
            public Object target;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Doomed> destroyQueue = new List<Doomed>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static bool assetMode, building;
        internal static string pendingLevel;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static Collider pressed;

        internal static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            scenes.Clear();
            prefabs.Clear();
            assetMode = building = false;
            pendingLevel = null;
            pressed = null;
        }

        internal static bool InScene(GameObject g) { return !g.destroyed && !g.transform.root.gameObject.asset; }

        /// <summary>The method a script declares under that name, private ones and base classes' too.</summary>
        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static object Call(Component target, string name, params object[] args)
        {
            // Only a method with exactly as many parameters as arguments is found, so an
            // OnCollisionEnter declared without its Collision parameter gets no call, though the
            // engine allows leaving that parameter out.
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Host.Fail(e.InnerException); }
            catch (ArgumentException e) { Host.Fail(e); }
            return null;
        }

        /// <summary>Awake on first activation, then OnEnable or OnDisable as the script goes live or not.</summary>
        internal static void Wake(MonoBehaviour mb)
        {
            if (building || mb.destroyed) return;
            GameObject g = mb.gameObject;
            if (!mb.awoken && InScene(g) && g.activeInHierarchy)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            bool active = !mb.destroyed && InScene(g) && g.activeInHierarchy;
            bool live = active && mb.awoken && mb.enabledFlag;
            if (live && !mb.live)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
            else if (!live && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable");
            }
            if (!active) mb.StopAllCoroutines();
        }

        internal static void Refresh(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour) Wake((MonoBehaviour)c);
            foreach (Transform child in g.transform.children.ToArray()) Refresh(child.gameObject);
        }

        /// <summary>Runs a builder as a scene loads: its objects wake only once it has made them all.</summary>
        internal static void Build(Action build)
        {
            bool was = building;
            building = true;
            try { if (build != null) build(); }
            finally { building = was; }
            if (!building)
                foreach (GameObject g in objects.ToArray())
                    if (g.transform.parent == null) Refresh(g);
        }

        internal static List<MonoBehaviour> Scripts(bool liveOnly)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (InScene(g) && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && !mb.destroyed && (mb.live || !liveOnly && mb.awoken)) list.Add(mb);
                    }
            return list;
        }

        static void Each(string method, bool startedOnly)
        {
            foreach (MonoBehaviour mb in Scripts(true))
                if (mb.live && (mb.started || !startedOnly)) Call(mb, method);
        }

        internal static void Frame(float dt)
        {
            Time.Advance(dt);
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour mb in Scripts(true))
                {
                    if (mb.started || !mb.live) continue;
                    mb.started = again = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null) mb.StartCoroutine(routine);
                }
            }
            if (Time.timeScale > 0f)
            {
                // FixedUpdate and the physics step run once per frame with the frame's own delta
                // time, unlike the engine, which runs them zero or more times per frame on a fixed
                // timestep.
                Each("FixedUpdate", true);
                Physics.Step(Time.deltaTime);
            }
            MouseEvents();
            Each("Update", true);
            foreach (MonoBehaviour mb in Scripts(false)) mb.Tick();
            // OnGUI is called once per frame here; the engine may call it several times a frame,
            // once for each GUI event.
            Each("OnGUI", true);
            EndOfFrame();
            Input.EndFrame();
        }

        static void MouseEvents()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            RaycastHit hit;
            bool onSomething = Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit);
            // Only OnMouseDown and OnMouseUpAsButton are sent; the engine also sends OnMouseUp,
            // OnMouseDrag, OnMouseEnter, OnMouseOver and OnMouseExit.
            if (Input.GetMouseButtonDown(0))
            {
                pressed = onSomething ? hit.collider : null;
                if (pressed) Send(pressed.gameObject, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && pressed)
            {
                if (onSomething && hit.collider == pressed) Send(pressed.gameObject, "OnMouseUpAsButton");
                pressed = null;
            }
        }

        internal static void Send(GameObject g, string method, params object[] args)
        {
            if (!g || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awoken && !mb.destroyed) Call(mb, method, args);
            }
        }

        static void EndOfFrame()
        {
            foreach (Doomed d in destroyQueue.ToArray())
                if (d.due <= Time.time)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.target);
                }
            if (pendingLevel == null) return;
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && !g.asset && !g.kept) DestroyNow(g);
            Application.loadedLevelName = level;
            Action build;
            scenes.TryGetValue(level, out build);
            Build(build);
            int index = new List<string>(scenes.Keys).IndexOf(level);
            foreach (MonoBehaviour mb in Scripts(true)) Call(mb, "OnLevelWasLoaded", index);
        }

        internal static void DestroyNow(Object target)
        {
            if (!target) return;
            GameObject g = target as GameObject;
            if (g != null)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToArray()) DestroyNow(c);
                g.destroyed = true;
                g.transform.SetParentKeepingLocal(null);
                objects.Remove(g);
                return;
            }
            Component part = (Component)target;
            if (part is Transform) return;
            MonoBehaviour mb = part as MonoBehaviour;
            if (mb != null)
            {
                if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
            }
            part.destroyed = true;
            part.gameObject.components.Remove(part);
        }

        /// <summary>Instantiate: copies the object's whole hierarchy with its components, and points
        /// references inside it at the copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object made in map.Values)
                if (made is Component && !(made is Transform)) Remap(made, map);
            if (!building) Refresh(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool wasAsset = assetMode;
            assetMode = false;
            GameObject g = new GameObject(source.name);
            assetMode = wasAsset;
            g.tag = source.tag;
            g.layer = source.layer;
            g.activeSelfFlag = source.activeSelfFlag;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            g.transform.SetParentKeepingLocal(parent);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component made = c.CloneFor(g);
                g.components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Object made, Dictionary<Object, Object> map)
        {
            for (Type t = made.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "owner") continue;
                    object value = f.GetValue(made);
                    Object reference = value as Object;
                    Object replacement;
                    // Only fields holding an Object or an array of them are pointed at the copies;
                    // the engine also does this for references inside serialized lists and nested
                    // serializable classes.
                    if (reference != null && map.TryGetValue(reference, out replacement)) f.SetValue(made, replacement);
                    Array array = value as Array;
                    if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            Object item = copy.GetValue(i) as Object;
                            if (item != null && map.TryGetValue(item, out replacement)) copy.SetValue(replacement, i);
                        }
                        f.SetValue(made, copy);
                    }
                }
        }
    }
}
