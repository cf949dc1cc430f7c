// Stand-in for the engine's Component: a part attached to one GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

        /// <summary>A copy for Instantiate: the same field values, attached to the clone.</summary>
        internal virtual Component CloneFor(GameObject clone)
        {
            Component c = (Component)MemberwiseClone();
            c.owner = clone;
            c.destroyed = false;
            return c;
        }
    }
}
