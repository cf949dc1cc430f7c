// Stand-in for the engine's RaycastHit: what a ray met first.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }
}
