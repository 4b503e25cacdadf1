// Stands in for the Unity engine: AudioSource and AudioClip. Nothing is heard: a source keeps
// its clip and settings, and a played clip counts as playing for its length in game time; each
// start is logged ("[Audio] play NAME"), so a run with --log shows what would be heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        private float m_StartedAt;
        private float m_PausedAfter = -1f;
        private bool m_Started;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public int priority { get; set; } = 128;

        public bool isPlaying
        {
            get
            {
                if (!m_Started || clip == null || m_PausedAfter >= 0f)
                {
                    return false;
                }
                return Time.time - m_StartedAt < clip.length;
            }
        }

        public void Play()
        {
            if (m_PausedAfter >= 0f)
            {
                m_StartedAt = Time.time - m_PausedAfter;
                m_PausedAfter = -1f;
            }
            else
            {
                m_StartedAt = Time.time;
            }
            m_Started = true;
            Debug.Log("[Audio] play " + (clip == null ? "nothing" : clip.name));
        }

        public void Pause()
        {
            if (isPlaying)
            {
                m_PausedAfter = Time.time - m_StartedAt;
            }
        }

        public void Stop()
        {
            m_Started = false;
            m_PausedAfter = -1f;
        }
    }
}
