// Stand-in for the engine's HingeJoint: holds a body to its anchor; removing it frees the body.
namespace UnityEngine
{
    public class HingeJoint : Component
    {
    }
}
