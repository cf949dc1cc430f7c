// Stand-in for the engine's Light: a light in the scene, not rendered here.
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}
