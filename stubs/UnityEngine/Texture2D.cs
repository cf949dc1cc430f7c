// Stand-in for the engine's Texture2D: a named picture.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
