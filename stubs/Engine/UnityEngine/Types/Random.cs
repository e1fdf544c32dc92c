// Stands in for the Unity engine's Random (written from the game's calls, not Unity's source).
// A xorshift128 generator; InitState(seed) or state make a run repeatable.
using System;

namespace UnityEngine
{
    public static class Random
    {
        [Serializable]
        public struct State
        {
            internal uint s0, s1, s2, s3;
        }

        static State s_state = Seeded(Environment.TickCount ^ Guid.NewGuid().GetHashCode());

        static State Seeded(int seed)
        {
            State st;
            st.s0 = (uint)seed;
            st.s1 = st.s0 * 1812433253u + 1u;
            st.s2 = st.s1 * 1812433253u + 1u;
            st.s3 = st.s2 * 1812433253u + 1u;
            return st;
        }

        public static void InitState(int seed) { s_state = Seeded(seed); }

        public static State state
        {
            get { return s_state; }
            set { s_state = value; }
        }

        static uint NextUInt()
        {
            uint t = s_state.s0 ^ (s_state.s0 << 11);
            s_state.s0 = s_state.s1;
            s_state.s1 = s_state.s2;
            s_state.s2 = s_state.s3;
            s_state.s3 = s_state.s3 ^ (s_state.s3 >> 19) ^ t ^ (t >> 8);
            return s_state.s3;
        }

        // 0..1, both ends included.
        public static float value { get { return (NextUInt() & 0x7FFFFFu) / 8388607f; } }

        // min..max, both ends included.
        public static float Range(float min, float max)
        {
            float t = value;
            return min + (max - min) * t;
        }

        // min included, max excluded; min when they are equal; (max, min] when max is below min.
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + (long)(NextUInt() % (uint)((long)max - min)));
            if (min > max) return (int)(min - (long)(NextUInt() % (uint)((long)min - max)));
            return min;
        }
    }
}
