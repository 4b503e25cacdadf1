// Stands in for the Unity engine: ParticleSystem. Nothing is emitted: the system keeps whether
// the game has it playing (from Play until Stop), with its children.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_Playing;
        private bool m_Paused;
        private float m_StartedAt;

        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public bool isPaused { get { return m_Paused; } }
        public bool isStopped { get { return !m_Playing; } }
        public float time { get { return m_Playing ? Time.time - m_StartedAt : 0f; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            if (!m_Playing)
            {
                m_StartedAt = Time.time;
            }
            m_Playing = true;
            m_Paused = false;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
                {
                    if (child != this)
                    {
                        child.Play(false);
                    }
                }
            }
        }

        public void Pause() { m_Paused = true; }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
            m_Paused = false;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
                {
                    if (child != this)
                    {
                        child.Stop(false);
                    }
                }
            }
        }

        public void Clear() { }

        public void Clear(bool withChildren) { }
    }
}
