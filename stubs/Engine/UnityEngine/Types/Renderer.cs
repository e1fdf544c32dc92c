// Stands in for the Unity engine's renderers and mesh filter (written from the game's calls, not
// Unity's source). They hold their materials, sprite and sorting; nothing is drawn.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] m_Shared = new Material[0];
        bool m_Instanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Shared.Length > 0 ? m_Shared[0] : null; }
            set
            {
                if (m_Shared.Length == 0) m_Shared = new Material[1];
                m_Shared[0] = value;
                m_Instanced = false;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Shared.Clone(); }
            set { m_Shared = value != null ? (Material[])value.Clone() : new Material[0]; m_Instanced = false; }
        }

        // As in Unity, reading material(s) gives this renderer its own copies of the shared ones.
        public Material material
        {
            get
            {
                if (m_Shared.Length == 0) m_Shared = new Material[] { new Material() };
                Instance();
                return m_Shared[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Shared.Clone(); }
            set { sharedMaterials = value; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            for (int i = 0; i < m_Shared.Length; i++)
            {
                if (m_Shared[i] != null) m_Shared[i] = new Material(m_Shared[i]);
            }
            m_Instanced = true;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        // The model's mesh would come from the art; a blank one stands in for it.
        public Mesh sharedMesh { get; set; } = new Mesh();
    }

    public class MeshFilter : Component
    {
        // The model's mesh would come from the art; a blank one stands in for it.
        Mesh m_Mesh = new Mesh();

        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
    }
}
