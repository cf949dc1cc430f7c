// Stand-in for the engine's Touch: one finger on the screen.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }
}
