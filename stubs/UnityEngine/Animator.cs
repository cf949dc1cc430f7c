// Stand-in for the engine's Animator: the named bool parameters and the playback speed.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1f;

        /// <summary>
        /// Stores any name; Unity warns and ignores parameters the controller lacks.
        /// </summary>
        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        internal override Component CloneFor(GameObject clone)
        {
            Animator a = (Animator)base.CloneFor(clone);
            a.bools = new Dictionary<string, bool>(bools);
            return a;
        }
    }
}
