// Stand-in for the engine's Time: scaled time that stops at timeScale 0, advanced by each frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = deltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
