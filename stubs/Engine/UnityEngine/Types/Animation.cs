// Stands in for the Unity engine's Animator, Animation, AnimationClip and AnimationState (written
// from the game's calls, not Unity's source). They hold parameters and which state was asked for;
// no pose is computed. No art ships: Animation answers a blank clip for any name it is asked for,
// as Resources answers blank art.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();
        readonly HashSet<string> m_Triggers = new HashSet<string>();

        // The state last asked for by Play.
        internal string currentState { get; private set; }

        public void SetTrigger(string name) { m_Triggers.Add(name); }

        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }

        public void SetFloat(string name, float value) { m_Params[name] = value; }

        public void SetInteger(string name, int value) { m_Params[name] = value; }

        public void Play(string stateName) { currentState = stateName; }
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }

        // No curves are held, so sampling leaves the object as it is.
        public void SampleAnimation(GameObject go, float time) { }
    }

    public class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        // No clock drives the animation: the time stays where Play put it.
        public float time { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public bool enabled { get; set; }
    }

    // A legacy Animation holds named clips; playing one marks it as playing until Stop, but for a
    // blank clip (length 0), which has nothing to play and is done at once.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationState m_Playing;

        public bool isPlaying { get { return m_Playing != null && m_Playing.length > 0f; } }

        public bool IsPlaying(string name) { return isPlaying && m_Playing.name == name; }

        public AnimationState this[string name] { get { return Find(name); } }

        AnimationState Find(string name)
        {
            foreach (AnimationState s in m_States) if (s.name == name) return s;
            return null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = Find(newName);
            if (s == null) { s = new AnimationState(); s.name = newName; m_States.Add(s); }
            s.clip = clip;
        }

        public AnimationClip GetClip(string name)
        {
            if (Find(name) == null) AddClip(new AnimationClip { name = name }, name);
            return Find(name).clip;
        }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = Find(animation);
            if (s == null) return false;
            if (m_Playing != null) m_Playing.enabled = false;
            m_Playing = s;
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            AnimationState s = Find(animation);
            if (s == null) return null;
            if (queue == QueueMode.PlayNow || !isPlaying) Play(animation);
            return s;
        }

        public void Stop()
        {
            if (m_Playing != null) m_Playing.enabled = false;
            m_Playing = null;
        }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }
}
