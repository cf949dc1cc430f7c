// Stand-in for the engine's Renderer: holds its own material; nothing is drawn here.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material own;

        public Material material
        {
            get { return own ?? (own = new Material()); }
            set { own = value; }
        }

        internal override Component CloneFor(GameObject clone)
        {
            Renderer r = (Renderer)base.CloneFor(clone);
            r.own = own == null ? null : own.Copy();
            return r;
        }
    }
}
