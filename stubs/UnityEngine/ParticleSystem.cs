// Stand-in for UnityEngine.ParticleSystem: keeps whether it plays; no particles are drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public bool isStopped
        {
            get { return !isPlaying; }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
