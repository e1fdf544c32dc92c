// Stand-in for the Anima2D plug-in's Bone2D (namespace Anima2D), read by src/Anima2D/Control.cs
// for its colour and transform. A bone here is a plain component with an editor colour.
using UnityEngine;

namespace Anima2D
{
    public class Bone2D : MonoBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
