// The host's part of the engine stand-in, what the Unity player does around the scripts: the
// example, or a test acting as the scene, resets the engine, registers scenes and prefabs, builds
// objects, sets the pointer, keys and tilt, and runs frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly List<AudioClip> Played = new List<AudioClip>();
        public static List<string> OpenedUrls { get { return Application.openedUrls; } }

        /// <summary>Clears the scene, time, input, saved settings and the plugins' stand-ins.</summary>
        public static void Reset(int seed = 1)
        {
            Runtime.Reset();
            Time.Reset();
            Input.Reset();
            Physics.Reset();
            PlayerPrefs.values.Clear();
            Application.openedUrls.Clear();
            Application.loadedLevelName = string.Empty;
            Random.generator = new System.Random(seed);
            Social.Active = null;
            Facebook.Unity.FB.Reset();
            Stores.Billing.Reset();
            Ads.AdNetwork.Reset();
            PlayGames.PlayGamesPlatform.Reset();
            Logs.Clear();
            Errors.Clear();
            Played.Clear();
        }

        /// <summary>The scene Application.LoadLevel builds under that name.</summary>
        public static void Scene(string name, Action build) { Runtime.scenes[name] = build; }

        /// <summary>Builds objects into the running scene; they wake once all are made.</summary>
        public static void Build(Action build) { Runtime.Build(build); }

        /// <summary>Makes a prefab, kept out of the running scene; with a name, Resources.Load finds it.</summary>
        public static GameObject Prefab(string name, Func<GameObject> build)
        {
            Runtime.assetMode = true;
            GameObject prefab;
            try { prefab = build(); }
            finally { Runtime.assetMode = false; }
            if (name != null) Runtime.prefabs[name] = prefab;
            return prefab;
        }

        /// <summary>An object with a box collider, the stand-in for a piece of the level.</summary>
        public static GameObject Box(string name, Vector3 position, Vector3 size, string tag = "Untagged", bool trigger = false)
        {
            GameObject g = new GameObject(name);
            g.tag = tag;
            g.transform.position = position;
            BoxCollider box = g.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = trigger;
            return g;
        }

        public static void Frame(float seconds = 1f / 60f) { Runtime.Frame(seconds); }

        public static void Run(float seconds, float step = 1f / 60f)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += step) Frame(step);
        }

        public static void Press(Vector2 point)
        {
            Input.pointer = point;
            Input.held = Input.pressedNow = true;
        }

        public static void Move(Vector2 point) { Input.pointer = point; }

        public static void Release()
        {
            Input.held = false;
            Input.releasedNow = true;
        }

        /// <summary>A press and a release on the point, a frame each.</summary>
        public static void Tap(Vector2 point)
        {
            Press(point);
            Frame();
            Release();
            Frame();
        }

        /// <summary>A tap on what the camera shows at that world point.</summary>
        public static void Tap(Camera camera, Vector3 world) { Tap(camera.WorldToScreenPoint(world)); }

        /// <summary>A press, a drag to the end point and a release, a frame each.</summary>
        public static void Swipe(Vector2 from, Vector2 to)
        {
            Press(from);
            Frame();
            Move(to);
            Frame();
            Release();
            Frame();
        }

        public static void Key(KeyCode key, bool held)
        {
            if (held && Input.keys.Add(key)) Input.keysDown.Add(key);
            if (!held) Input.keys.Remove(key);
        }

        public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }

        internal static void Write(string message) { Logs.Add(message); }

        internal static void Fail(Exception e)
        {
            Errors.Add(e);
            Write(e.ToString());
        }
    }
}
