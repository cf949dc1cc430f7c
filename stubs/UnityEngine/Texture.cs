// Stand-in for the engine's Texture: a named picture; its pixels are not kept.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
