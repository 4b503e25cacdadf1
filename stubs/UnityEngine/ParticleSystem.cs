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

        public void Play(bool withChildren) { SetPlaying(true, withChildren); }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren) { SetPlaying(false, withChildren); }

        private void SetPlaying(bool playing, bool withChildren)
        {
            m_Playing = playing;
            if (withChildren)
            {
                foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
                {
                    child.m_Playing = playing;
                }
            }
        }

        public void Clear() { }

        public void Clear(bool withChildren) { }
    }
}
