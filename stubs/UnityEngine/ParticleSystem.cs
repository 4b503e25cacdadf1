// Stands in for the Unity engine: ParticleSystem. Nothing is emitted: the system keeps whether
// the game has it playing (from Play until Stop), with its children.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_Playing;

        public bool isPlaying { get { return m_Playing; } }

        public float startSize { get; set; } = 1f;

        public float startSpeed { get; set; } = 5f;

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            m_Playing = true;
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

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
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
