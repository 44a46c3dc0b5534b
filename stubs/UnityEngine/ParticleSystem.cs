// Stand-in for Unity's ParticleSystem (the engine is not here): keeps whether it plays and its
// simulated time; it draws nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public float time { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Clear()
        {
            time = 0f;
        }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
        }
    }
}
