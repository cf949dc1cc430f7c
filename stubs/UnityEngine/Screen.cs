// Stand-in for the engine's Screen: a fixed landscape screen size in pixels.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }
}
