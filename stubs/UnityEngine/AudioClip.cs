// Stand-in for the engine's AudioClip: a named sound; nothing is heard here.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { objectName = name; }
    }
}
