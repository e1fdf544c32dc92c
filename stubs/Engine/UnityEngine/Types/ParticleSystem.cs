// Stands in for the Unity engine's ParticleSystem (written from the game's calls, not Unity's source).
// No particles exist; it holds its settings and whether it was asked to play.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1f;
        public float startSpeed { get; set; } = 5f;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
