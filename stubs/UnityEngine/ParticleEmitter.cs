// Stand-in for the engine's old ParticleEmitter: emits or not; no particles are drawn.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
