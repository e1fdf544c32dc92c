// Stands in for the Unity engine's UnityEngine.U2D.SpriteAtlas (written from the game's calls, not
// Unity's source). No atlas art exists: a blank atlas holds one blank sprite, and asking it for a
// sprite by name answers a blank sprite of that name.
using System;
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly Dictionary<string, Sprite> m_Sprites = new Dictionary<string, Sprite>();
        readonly List<Sprite> m_Packed = new List<Sprite>();

        public SpriteAtlas()
        {
            m_Packed.Add(Sprite.Blank("sprite_0"));
        }

        public int spriteCount { get { return m_Packed.Count; } }

        public Sprite GetSprite(string name)
        {
            if (name == null) return null;
            Sprite s;
            if (!m_Sprites.TryGetValue(name, out s) || s == null)
            {
                s = Sprite.Blank(name);
                m_Sprites[name] = s;
            }
            return s;
        }

        public int GetSprites(Sprite[] sprites)
        {
            int n = Math.Min(sprites.Length, m_Packed.Count);
            for (int i = 0; i < n; i++) sprites[i] = m_Packed[i];
            return n;
        }
    }
}
