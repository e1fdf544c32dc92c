// Stands in for the Unity engine's Resources and TextAsset (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text)
        {
            m_bytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }

        public string text
        {
            get
            {
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }

        public byte[] bytes { get { return m_bytes; } }

        public override string ToString() { return text; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    // No asset files exist: Resources answers blank placeholders of the asked type, and TextAssets from files in
    // EngineHost.ResourcesPath.
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        static readonly string[] TextExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path) { return Load(path, GuessType(path)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            if (s_cache.TryGetValue(key, out Object cached) && Object.IsAlive(cached)) return cached;
            Object o = Create(path, type);
            if (o != null) s_cache[key] = o;
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Array.ConvertAll(LoadAll(path, typeof(T)), o => (T)o);
        }

        /// <summary>One asset per file of the folder when it is in EngineHost.ResourcesPath (in name order), else
        /// the one asset at the path.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = LocalPath(path);
            if (folder != null && Directory.Exists(folder))
            {
                List<Object> assets = new List<Object>();
                string[] files = Directory.GetFiles(folder);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    Object asset = Load(path.TrimEnd('/') + "/" + Path.GetFileNameWithoutExtension(file), systemTypeInstance);
                    if (asset != null) assets.Add(asset);
                }
                return assets.ToArray();
            }
            // A path that is not a folder gives at most one asset here, while Unity's LoadAll
            // gives every asset stored in that file, such as each sprite of a sliced texture.
            Object o = Load(path, systemTypeInstance);
            return o != null ? new Object[] { o } : new Object[0];
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.m_asset = Load(path, type);
            EngineHost.Poll(r, () => true);
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded in this stub and the load cache keeps its assets, unlike Unity,
            // which frees loaded assets that are no longer referenced.
            AsyncOperation op = new AsyncOperation();
            EngineHost.Poll(op, () => true);
            return op;
        }

        internal static void ResetCache() { s_cache.Clear(); }

        static string LastSegment(string path)
        {
            int i = path.LastIndexOf('/');
            return i >= 0 ? path.Substring(i + 1) : path;
        }

        /// <summary>Where the path lies in EngineHost.ResourcesPath; null without that folder.</summary>
        static string LocalPath(string path)
        {
            string root = EngineHost.ResourcesPath;
            if (string.IsNullOrEmpty(root) || path == null || !Directory.Exists(root)) return null;
            return Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
        }

        static string FindTextFile(string path)
        {
            string bare = LocalPath(path);
            if (bare == null) return null;
            foreach (string ext in TextExtensions)
                if (File.Exists(bare + ext)) return bare + ext;
            if (File.Exists(bare)) return bare;
            return null;
        }

        // Without a type, the kind of asset is guessed from its folder: a text file, a prefab, a material, a sound.
        static Type GuessType(string path)
        {
            if (path == null) return typeof(Object);
            if (FindTextFile(path) != null) return typeof(TextAsset);
            string p = path.ToLowerInvariant();
            string[] parts = p.Split('/');
            foreach (string part in parts)
            {
                if (part.Contains("prefab")) return typeof(GameObject);
                if (part.Contains("material")) return EngineType("UnityEngine.Material");
                if (part.Contains("audio") || part.Contains("sound") || part.Contains("music")) return EngineType("UnityEngine.AudioClip");
                if (part.Contains("sprite") || part.Contains("icon") || part.Contains("image")) return EngineType("UnityEngine.Sprite");
            }
            return typeof(GameObject);
        }

        static Type EngineType(string name) { return typeof(Object).Assembly.GetType(name) ?? typeof(Object); }

        static Object Create(string path, Type type)
        {
            string name = LastSegment(path);
            if (type == typeof(TextAsset) || (type == typeof(Object) && FindTextFile(path) != null))
            {
                string file = FindTextFile(path);
                if (file == null) return null;
                TextAsset ta = new TextAsset(File.ReadAllBytes(file));
                ta.m_name = name;
                return ta;
            }
            if (type == typeof(GameObject) || type == typeof(Object))
                return NewAssetObject(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract || type.IsInterface) return null;
                GameObject go = NewAssetObject(name);
                return go.GetComponent(type);
            }
            if (type.IsAbstract) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                so.m_name = name;
                return so;
            }
            return Object.CreateBlank(type, name);
        }

        static GameObject NewAssetObject(string name)
        {
            GameObject go = new GameObject(name, false, true);
            go.m_placeholder = true;
            return go;
        }
    }
}
