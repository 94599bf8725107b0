// Stand-in for UnityEngine.ParticleSystem: keeps its timings and whether it plays; no particles are drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration { get; set; } = 5f;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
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
