// Stand-in for the engine's Input: the pointer (also seen as one touch while held), keys and tilt,
// as the host sets them; presses and releases last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static Vector3 pointer;
        internal static bool held, pressedNow, releasedNow;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return pointer; } }
        public static Vector3 acceleration { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Counts the held or just released pointer as a touch; Unity counts no mouse as a touch.
        /// </summary>
        public static int touchCount { get { return held || releasedNow ? 1 : 0; } }

        public static bool GetMouseButtonDown(int button) { return button == 0 && pressedNow; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && releasedNow; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        /// <summary>
        /// Any index gives the pointer, with only position set; Unity throws past touchCount.
        /// </summary>
        public static Touch GetTouch(int index) { return new Touch { position = pointer }; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void EndFrame()
        {
            pressedNow = releasedNow = false;
            keysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held = false;
            pointer = Vector3.zero;
            acceleration = Vector3.zero;
            keys.Clear();
        }
    }
}
