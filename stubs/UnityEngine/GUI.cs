// Stand-in for the engine's immediate-mode GUI, called from OnGUI. Rects count from the top left
// of the screen: a Button answers true on the frame the pointer is released inside it, a
// RepeatButton on every frame it is held inside it; a Label draws nothing here.
namespace UnityEngine
{
    public static class GUI
    {
        static bool Under(Rect r)
        {
            return r.Contains(new Vector2(Input.pointer.x, Screen.height - Input.pointer.y));
        }

        public static bool Button(Rect position, string text) { return Input.releasedNow && Under(position); }
        public static bool RepeatButton(Rect position, string text) { return Input.held && Under(position); }
        public static void Label(Rect position, string text) { }
    }
}
