// Stands in for the Unity engine's AudioSource and AudioClip (written from the game's calls, not
// Unity's source). Nothing is heard: a source counts as playing from Play, or PlayOneShot, until the
// clip's length has passed; a blank clip is a second of silence.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        bool m_Started;
        float m_StartedAt;
        float m_OneShotsUntil;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;

        public bool isPlaying
        {
            get
            {
                if (Time.realtimeSinceStartup < m_OneShotsUntil) return true;
                if (!m_Started || clip == null) return false;
                if (Time.realtimeSinceStartup - m_StartedAt < clip.length) return true;
                m_Started = false;
                return false;
            }
        }

        public void Play()
        {
            m_Started = true;
            m_StartedAt = Time.realtimeSinceStartup;
        }

        public void Stop() { m_Started = false; }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) m_OneShotsUntil = Math.Max(m_OneShotsUntil, Time.realtimeSinceStartup + clip.length);
        }
    }
}
