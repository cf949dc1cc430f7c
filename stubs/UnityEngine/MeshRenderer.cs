// Stand-in for the engine's MeshRenderer: draws a mesh with its material; nothing is drawn here.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
