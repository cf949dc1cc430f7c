// Stand-in for the engine's ParticleSystem: plays or stops; no particles are drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }
}
