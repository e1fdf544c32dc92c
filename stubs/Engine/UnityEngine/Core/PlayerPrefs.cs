// Stands in for the Unity engine's PlayerPrefs (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Kept in PlayerPrefs.json under Application.persistentDataPath; written on Save and when the application quits.
    public static class PlayerPrefs
    {
        sealed class Entry
        {
            public string Type { get; set; }
            public string Value { get; set; }
        }

        static Dictionary<string, Entry> s_prefs;
        /// <summary>
        /// Locks let any thread read and write prefs here, whereas Unity throws when PlayerPrefs is
        /// called off the main thread.
        /// </summary>
        static readonly object s_lock = new object();

        static string FilePath { get { return Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, Entry> Prefs
        {
            get
            {
                if (s_prefs != null) return s_prefs;
                s_prefs = new Dictionary<string, Entry>();
                try
                {
                    string f = FilePath;
                    if (File.Exists(f))
                        s_prefs = JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(f)) ?? new Dictionary<string, Entry>();
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message);
                }
                return s_prefs;
            }
        }

        static void Set(string key, string type, string value)
        {
            lock (s_lock) Prefs[key] = new Entry { Type = type, Value = value };
        }

        static Entry Get(string key, string type)
        {
            lock (s_lock)
            {
                return Prefs.TryGetValue(key, out Entry e) && e != null && e.Type == type ? e : null;
            }
        }

        public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            Entry e = Get(key, "int");
            return e != null && int.TryParse(e.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            Entry e = Get(key, "float");
            return e != null && float.TryParse(e.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            Entry e = Get(key, "string");
            return e != null ? e.Value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            lock (s_lock) return Prefs.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            lock (s_lock) Prefs.Remove(key);
        }

        public static void DeleteAll()
        {
            lock (s_lock) Prefs.Clear();
        }

        public static void Save()
        {
            lock (s_lock)
            {
                if (s_prefs == null) return;
                try
                {
                    string f = FilePath;
                    string tmp = f + ".tmp";
                    File.WriteAllText(tmp, JsonSerializer.Serialize(s_prefs));
                    File.Move(tmp, f, true);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("PlayerPrefs: could not write " + FilePath + ": " + e.Message);
                }
            }
        }

        // Forgets the in-memory values (the file stays).
        internal static void ResetCache()
        {
            lock (s_lock) s_prefs = null;
        }
    }
}
