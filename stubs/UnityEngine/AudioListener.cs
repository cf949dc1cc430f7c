// Stand-in for the engine's AudioListener: the overall volume.
namespace UnityEngine
{
    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
