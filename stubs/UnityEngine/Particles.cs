// Stand-in for Unity's engine (UnityEngine): particles as plain value holders (ParticleSystem keeps its play
// state; the legacy ParticleRenderer is a Renderer). Nothing is emitted.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_Playing;
        public bool playOnAwake = true;
        public bool loop = true;
        public float duration = 5f;
        public float startDelay;
        public float startLifetime = 5f;
        public float startSpeed = 5f;
        public float startSize = 1f;
        public Color startColor = Color.white;
        public float playbackSpeed = 1f;
        public float simulationSpeed = 1f;
        public bool isPlaying { get { return m_Playing; } }
        public bool isStopped { get { return !m_Playing; } }
        public bool isPaused { get { return false; } }
        public int particleCount { get { return 0; } }
        public void Play() { m_Playing = true; }
        public void Play(bool withChildren) { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void Stop(bool withChildren) { m_Playing = false; }
        /// <summary>
        /// Pause only clears the playing flag, so isPaused stays false, unlike Unity, where a
        /// paused system reports isPaused true and isPlaying false.
        /// </summary>
        public void Pause() { m_Playing = false; }
        public void Pause(bool withChildren) { m_Playing = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Emit(int count) { }
        public bool IsAlive() { return m_Playing; }
        public bool IsAlive(bool withChildren) { return m_Playing; }
    }
    public class ParticleSystemRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }
}
