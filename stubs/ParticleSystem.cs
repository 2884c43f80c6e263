// Engine stand-in (UnityEngine.ParticleSystem): an effect; no particles are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public void Stop()
        {
        }
    }
}
