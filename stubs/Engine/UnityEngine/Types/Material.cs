// Stands in for the Unity engine's Material, Mesh, Font and TextMesh (written from the game's calls,
// not Unity's source). They hold what is set on them; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Material() { }

        public Material(Material source) { name = source.name; }
    }

    public class Mesh : Object
    {
        public bool isReadable { get; internal set; } = true;
        public int[] triangles { get; set; } = new int[0];
    }

    public class Font : Object
    {
        public Material material { get; set; }
    }

    // Legacy 3D text: holds its text and looks; its MeshRenderer draws nothing.
    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public TextAnchor anchor { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
