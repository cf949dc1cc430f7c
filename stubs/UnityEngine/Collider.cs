// Stand-in for the engine's Collider: a box in world space (rotation is not applied), solid or a
// trigger, part of the nearest Rigidbody above it.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body) return body;
                }
                return null;
            }
        }

        internal abstract void GetBounds(out Vector3 min, out Vector3 max);

        internal bool Live { get { return enabled && !destroyed && Runtime.InScene(gameObject) && gameObject.activeInHierarchy; } }
    }
}
