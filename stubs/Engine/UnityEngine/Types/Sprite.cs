// Stands in for the Unity engine's Texture and Sprite (written from the game's calls, not Unity's
// source). No pixels are kept or drawn; a sprite has a size and a name.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
        const float PixelsPerUnit = 100f;

        // A blank sprite: 100 x 100 pixels, one world unit, pivot at its centre.
        readonly Rect m_Rect = new Rect(0f, 0f, 100f, 100f);

        internal static Sprite Blank(string name)
        {
            Sprite s = new Sprite();
            s.name = name;
            return s;
        }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / PixelsPerUnit, m_Rect.height / PixelsPerUnit, 0.2f)); }
        }
    }
}
