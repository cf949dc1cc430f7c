// Stand-in for the engine's Debug: messages go to the host's log; drawing does nothing.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogError(object message) { Log(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
