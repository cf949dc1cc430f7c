// Stand-in for the engine's TextMesh: text shown in the world.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = string.Empty;
    }
}
