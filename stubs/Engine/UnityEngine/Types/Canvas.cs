// Stands in for the Unity engine's Canvas (written from the game's calls, not Unity's source).
// It draws nothing.
using System;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
    }
}
