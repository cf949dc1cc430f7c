// Stand-in for the engine's AudioSource: plays its clip (recorded in Host.Played, not heard),
// loops it or not, at a volume and pitch, muted or not.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            Host.Played.Add(clip);
        }

        public void Stop() { playing = false; }
    }
}
