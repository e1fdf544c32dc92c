// Stands in for the Unity engine's Screen (written from the game's calls, not Unity's source).
// A portrait phone screen of 1080 x 1920 pixels.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }
}
