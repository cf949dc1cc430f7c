// Stand-in for the engine's Rigidbody: velocity moves the body each physics step; forces change
// velocity by force / mass times the step; gravity pulls it while useGravity is set.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        internal Vector3 force;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 f) { force += f; }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
    }
}
