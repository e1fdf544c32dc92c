// Stands in for the Unity engine's UnityEngine.Rendering.SortingGroup (written from the game's calls,
// not Unity's source). It holds its sorting settings; nothing is drawn.
using System;

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }
}
