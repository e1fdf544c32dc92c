// Stands in for the Unity engine's UnityEngine.SceneManagement (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal string m_name;
        internal int m_buildIndex;
        internal bool m_loaded;

        public string name { get { return m_name; } }
        public int buildIndex { get { return m_name == null ? -1 : m_buildIndex; } }
        public bool isLoaded { get { return m_loaded; } }
        public bool IsValid() { return m_name != null; }

        /// <summary>
        /// Scenes are equal here when their name and build index match, so two additive loads of
        /// one scene compare equal, whereas Unity compares the handle of each loaded scene.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) { return a.m_name == b.m_name && a.m_buildIndex == b.m_buildIndex; }
        public static bool operator !=(Scene a, Scene b) { return !(a == b); }
        public override bool Equals(object other) { return other is Scene s && s == this; }
        public override int GetHashCode() { return m_name == null ? 0 : m_name.GetHashCode(); }
    }

    public static class SceneManager
    {
        static Scene s_active;
        static int s_loading;
        static readonly List<KeyValuePair<string, LoadSceneMode>> s_queued = new List<KeyValuePair<string, LoadSceneMode>>();
        static readonly List<KeyValuePair<AsyncOperation, KeyValuePair<string, LoadSceneMode>>> s_async = new List<KeyValuePair<AsyncOperation, KeyValuePair<string, LoadSceneMode>>>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return s_active; }

        // Asked inside a frame (or while a scene is built) the load happens at the end of the frame, as in Unity; else at once.
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (EngineHost.InFrame || s_loading > 0) s_queued.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
            else Load(sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_progress = 0.1f;
            s_async.Add(new KeyValuePair<AsyncOperation, KeyValuePair<string, LoadSceneMode>>(op, new KeyValuePair<string, LoadSceneMode>(sceneName, mode)));
            return op;
        }

        // Called at the start of each frame: finishes asynchronous loads that may activate.
        internal static void ProcessAsync()
        {
            if (s_async.Count == 0) return;
            var list = s_async.ToArray();
            foreach (var kv in list)
            {
                AsyncOperation op = kv.Key;
                if (!op.allowSceneActivation)
                {
                    op.m_progress = 0.9f;
                    continue;
                }
                s_async.Remove(kv);
                Load(kv.Value.Key, kv.Value.Value);
                op.Complete();
            }
        }

        // Called at the end of each frame: loads asked for during the frame.
        internal static void ProcessQueued()
        {
            while (s_queued.Count > 0)
            {
                var kv = s_queued[0];
                s_queued.RemoveAt(0);
                Load(kv.Key, kv.Value);
            }
        }

        static void Load(string sceneName, LoadSceneMode mode)
        {
            int index;
            Action builder = EngineHost.SceneBuilder(sceneName, out index);
            if (builder == null)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered (EngineHost.RegisterScene).");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                EngineHost.DestroySceneObjects();
            }
            Scene scene = new Scene { m_name = sceneName, m_buildIndex = index, m_loaded = true };
            if (mode == LoadSceneMode.Single || !s_active.IsValid()) s_active = scene;
            s_loading++;
            try
            {
                Lifecycle.BeginDefer();
                try { builder(); }
                catch (Exception e) { Debug.LogException(e); }
                finally { Lifecycle.EndDefer(); }
            }
            finally { s_loading--; }
            UnityAction<Scene, LoadSceneMode> h = sceneLoaded;
            if (h != null)
            {
                try { h(scene, mode); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal static void Reset()
        {
            s_active = default(Scene);
            s_loading = 0;
            s_queued.Clear();
            s_async.Clear();
            sceneLoaded = null;
        }
    }
}
