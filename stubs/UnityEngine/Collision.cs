// Stand-in for the engine's Collision: the other side of a contact.
namespace UnityEngine
{
    public class Collision
    {
        public Collider collider;

        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
