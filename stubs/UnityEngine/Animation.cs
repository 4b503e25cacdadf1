// Stands in for the Unity engine: the legacy Animation component, AnimationClip and
// AnimationState. Nothing moves: a state only keeps time. A played state runs on game time
// (Time.time, times its speed) and ends after its clip's length unless it loops, so isPlaying
// reads back as it would on the phone.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's, these states have no layers, weights or blending, and their time cannot be
    /// read or set; a state only reports whether it is still playing.
    /// </summary>
    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        private float m_Speed = 1f;
        private float m_Time;
        private float m_SampledAt;
        private bool m_Enabled;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; }
        public string name { get; }
        private float length { get { return clip != null ? clip.length : 0f; } }

        public float speed
        {
            get { return m_Speed; }
            set { Advance(); m_Speed = value; }
        }

        internal WrapMode owningWrapMode;

        private bool Loops
        {
            get
            {
                WrapMode mode = owningWrapMode != WrapMode.Default ? owningWrapMode : clip != null ? clip.wrapMode : WrapMode.Default;
                return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
            }
        }

        internal bool playing
        {
            get { Advance(); return m_Enabled && (Loops || m_Time < length); }
        }

        internal void Start()
        {
            m_Time = 0f;
            m_SampledAt = Time.time;
            m_Enabled = true;
        }

        internal void Stop()
        {
            m_Enabled = false;
            m_Time = 0f;
        }

        private void Advance()
        {
            float now = Time.time;
            if (m_Enabled)
            {
                m_Time += (now - m_SampledAt) * m_Speed;
            }
            m_SampledAt = now;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        /// <summary>The default clip.</summary>
        public AnimationClip clip;
        /// <summary>All clips of the component (a prefab file sets them).</summary>
        public AnimationClip[] clips = new AnimationClip[0];
        public bool playAutomatically = true;
        public WrapMode wrapMode;

        private List<AnimationState> m_States;

        private List<AnimationState> States
        {
            get
            {
                if (m_States == null)
                {
                    m_States = new List<AnimationState>();
                    if (clips != null)
                    {
                        foreach (AnimationClip c in clips)
                        {
                            if (c != null)
                            {
                                m_States.Add(new AnimationState(c, c.name));
                            }
                        }
                    }
                    if (clip != null && Find(clip.name) == null)
                    {
                        m_States.Add(new AnimationState(clip, clip.name));
                    }
                }
                foreach (AnimationState s in m_States)
                {
                    s.owningWrapMode = wrapMode;
                }
                return m_States;
            }
        }

        private AnimationState Find(string name)
        {
            foreach (AnimationState s in m_States)
            {
                if (s.name == name)
                {
                    return s;
                }
            }
            return null;
        }

        public AnimationState this[string name]
        {
            get { List<AnimationState> all = States; return Find(name); }
        }

        public IEnumerator GetEnumerator()
        {
            return States.GetEnumerator();
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            List<AnimationState> all = States;
            AnimationState old = Find(newName);
            if (old != null)
            {
                all.Remove(old);
            }
            all.Add(new AnimationState(clip, newName));
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States)
                {
                    if (s.playing)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Play()
        {
            return clip != null && Play(clip.name, PlayMode.StopSameLayer);
        }

        public bool Play(PlayMode mode)
        {
            return clip != null && Play(clip.name, mode);
        }

        public bool Play(string animation)
        {
            return Play(animation, PlayMode.StopSameLayer);
        }

        /// <summary>Starts the state from its beginning and stops the others; false when there is no such state.</summary>
        public bool Play(string animation, PlayMode mode)
        {
            // The mode is ignored: every other state stops, as with StopAll in Unity.
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState s in States)
            {
                if (s != state)
                {
                    s.Stop();
                }
            }
            state.Start();
            return true;
        }

        /// <summary>Starts the state at once without stopping the others.</summary>
        public AnimationState PlayQueued(string animation)
        {
            // Unity instead by default waits until the other animations finish and then plays a
            // new copy of the state.
            AnimationState state = this[animation];
            if (state != null)
            {
                state.Start();
            }
            return state;
        }

        public void Stop()
        {
            foreach (AnimationState s in States)
            {
                s.Stop();
            }
        }

    }

    /// <summary>Nothing is animated.</summary>
    public class Animator : Behaviour
    {
        /// <summary>
        /// Unity's Animator.Play switches to the state with this hash; this stub does nothing with
        /// it.
        /// </summary>
        public void Play(int stateNameHash)
        {
        }

        public void Stop()
        {
        }
    }
}
