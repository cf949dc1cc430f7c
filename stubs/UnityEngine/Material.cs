// Stand-in for the engine's Material: a colour, a main texture and named float properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        internal Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name)
        {
            float value;
            // Unset names give 0 silently; Unity also logs that the material lacks the property.
            return floats.TryGetValue(name, out value) ? value : 0f;
        }

        internal Material Copy()
        {
            Material m = (Material)MemberwiseClone();
            m.floats = new Dictionary<string, float>(floats);
            return m;
        }
    }
}
