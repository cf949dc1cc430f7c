// Stand-in for the engine's Sprite: a named 2D picture.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
