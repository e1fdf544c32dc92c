// Stands in for the Unity engine's LayerMask (written from the game's calls, not Unity's source).
// No project settings exist: Unity's built-in layers are known, and any other layer name gets the
// next free user slot (8..31) the first time it is named.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        int m_Mask;

        static readonly string[] s_names = new string[32];
        static readonly object s_lock = new object();

        static LayerMask()
        {
            s_names[0] = "Default";
            s_names[1] = "TransparentFX";
            s_names[2] = "Ignore Raycast";
            s_names[4] = "Water";
            s_names[5] = "UI";
        }

        public int value
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static string LayerToName(int layer)
        {
            if (layer < 0 || layer > 31) return "";
            return s_names[layer] ?? "";
        }

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (s_lock)
            {
                for (int i = 0; i < 32; i++) if (s_names[i] == layerName) return i;
                for (int i = 8; i < 32; i++)
                {
                    if (s_names[i] == null) { s_names[i] = layerName; return i; }
                }
            }
            return -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null) throw new ArgumentNullException("layerNames");
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1) mask |= 1 << layer;
            }
            return mask;
        }
    }
}
