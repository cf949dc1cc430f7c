// Stand-in for the engine's Resources: the prefabs the host registered by name.
namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject prefab;
            return Runtime.prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }
    }
}
