// Stands in for the Unity engine's player loop: the one small public entry through which the Player and tests run
// frames (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static int s_deadObjects;
        static readonly List<string> s_sceneOrder = new List<string>();
        static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, double>> s_destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> s_polled = new List<Action>();
        static readonly List<Func<bool>> s_polls = new List<Func<bool>>();
        static readonly List<long> s_pollStarts = new List<long>();
        static double s_fixedAccumulator;
        static bool s_quitSent;
        static string s_persistentDataPath;
        static string s_resourcesPath;

        internal static bool InFrame { get; private set; }

        /// <summary>Folder of Application.persistentDataPath (PlayerPrefs file and the game's saves).</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (s_persistentDataPath == null) s_persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                Directory.CreateDirectory(s_persistentDataPath);
                return s_persistentDataPath;
            }
            set
            {
                if (s_persistentDataPath != value) PlayerPrefs.ResetCache();
                s_persistentDataPath = value;
            }
        }

        /// <summary>Folder that Resources.Load reads TextAssets from.</summary>
        public static string ResourcesPath
        {
            get { return s_resourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { s_resourcesPath = value; }
        }

        /// <summary>Application.version and Application.identifier.</summary>
        public static string AppVersion { get; set; } = "1.0";
        public static string AppIdentifier { get; set; } = "com.example.hossim";

        /// <summary>The account the device's user signs in with (Social.localUser.id, the Google Play
        /// Games account); the same on every data folder unless set.</summary>
        public static string LocalUserId { get; set; } = "local-user";

        /// <summary>True once Application.Quit or EngineHost.Quit ran; the Player stops its loop.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>The WWW requests sent and not yet answered.</summary>
        public static int RequestsInFlight { get { return WWW.s_inFlight; } }

        public static void RegisterScene(string name, Action builder)
        {
            if (!s_scenes.ContainsKey(name)) s_sceneOrder.Add(name);
            s_scenes[name] = builder;
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Step(float deltaTime)
        {
            if (InFrame) throw new InvalidOperationException("EngineHost.Step called from inside a frame");
            if (deltaTime < 0f || float.IsNaN(deltaTime)) deltaTime = 0f;
            InFrame = true;
            try
            {
                Time.s_frameCount++;
                Time.s_unscaledDeltaTime = deltaTime;
                Time.s_deltaTime = deltaTime * Time.s_timeScale;
                Time.s_time += Time.s_deltaTime;
                Time.s_unscaledTime += deltaTime;
                // Time.realtimeSinceStartup moves on by the stepped deltaTime here, not by
                // wall-clock time as in Unity, so WaitForSecondsRealtime follows the stepped
                // frames.
                Time.s_realtime += deltaTime;

                WaitForOperations(deltaTime);
                PollOperations();
                SceneManager.ProcessAsync();
                RunStarts();

                s_fixedAccumulator += Time.s_deltaTime;
                float fdt = Time.fixedDeltaTime > 0f ? Time.fixedDeltaTime : 0.02f;
                // Unity caps a frame's time at Time.maximumDeltaTime, but nothing here limits it,
                // so one large deltaTime runs as many fixed steps as fit in it; for example, 1
                // second at the default 0.02 gives 50 steps.
                while (s_fixedAccumulator >= fdt)
                {
                    s_fixedAccumulator -= fdt;
                    Time.s_fixedTime += fdt;
                    Time.s_inFixed = true;
                    try
                    {
                        foreach (MonoBehaviour mb in Lifecycle.Behaviours())
                            if (Runs(mb)) Lifecycle.CallMessage(mb, "FixedUpdate");
                        Coroutines.Resume(Coroutines.WaitKind.Fixed);
                    }
                    finally { Time.s_inFixed = false; }
                }

                RunStarts();
                foreach (MonoBehaviour mb in Lifecycle.Behaviours())
                    if (Runs(mb)) Lifecycle.CallMessage(mb, "Update");
                Coroutines.Resume(Coroutines.WaitKind.Frame);
                Invokes.Run();
                foreach (MonoBehaviour mb in Lifecycle.Behaviours())
                    if (Runs(mb)) Lifecycle.CallMessage(mb, "LateUpdate");
                Coroutines.Resume(Coroutines.WaitKind.EndOfFrame);
                ProcessDestroys();
                SceneManager.ProcessQueued();
            }
            finally
            {
                InFrame = false;
            }
        }

        /// <summary>Runs frames of deltaTime until seconds of game time have passed.</summary>
        public static void RunFor(float seconds, float deltaTime = 0.1f)
        {
            if (deltaTime <= 0f) deltaTime = 0.1f;
            int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }

        /// <summary>Destroys every object (DontDestroyOnLoad ones too), forgets scenes, clock, coroutines, PlayerPrefs cache.</summary>
        public static void Reset()
        {
            InFrame = false;
            foreach (GameObject go in AllGameObjects())
                if (go.m_transform.m_parent == null) DestroyNow(go);
            foreach (GameObject go in AllGameObjects()) DestroyNow(go);
            s_objects.Clear();
            s_deadObjects = 0;
            s_destroyQueue.Clear();
            s_polled.Clear();
            s_polls.Clear();
            s_pollStarts.Clear();
            s_scenes.Clear();
            s_sceneOrder.Clear();
            s_fixedAccumulator = 0;
            s_quitSent = false;
            QuitRequested = false;
            Lifecycle.Reset();
            Coroutines.Reset();
            Invokes.Reset();
            SceneManager.Reset();
            Time.Reset();
            PlayerPrefs.ResetCache();
            Resources.ResetCache();
        }

        public static void SendApplicationFocus(bool focus) { Broadcast("OnApplicationFocus", focus); }

        public static void SendApplicationPause(bool pause)
        {
            Broadcast("OnApplicationPause", pause);
            if (pause) PlayerPrefs.Save();
        }

        /// <summary>Sends OnApplicationQuit to every behaviour once and sets QuitRequested.</summary>
        public static void Quit()
        {
            QuitRequested = true;
            if (s_quitSent) return;
            s_quitSent = true;
            foreach (MonoBehaviour mb in Lifecycle.Behaviours())
                if (Object.IsAlive(mb)) Lifecycle.CallMessage(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        static void Broadcast(string message, bool value)
        {
            foreach (MonoBehaviour mb in Lifecycle.Behaviours())
                if (Object.IsAlive(mb) && mb.m_gameObject.activeInHierarchy) Lifecycle.CallMessage(mb, message, value);
        }

        static bool Runs(MonoBehaviour mb)
        {
            return mb.m_started && mb.m_enabled && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Lifecycle.Behaviours())
            {
                if (mb.m_started || !mb.m_awoken || !mb.m_enabled || mb.m_destroyed || !mb.m_gameObject.activeInHierarchy) continue;
                mb.m_started = true;
                Lifecycle.CallMessage(mb, "Start");
            }
        }

        // ---- objects ----
        internal static void RegisterGameObject(GameObject go) { s_objects.Add(go); }

        internal static void UnregisterGameObject(GameObject go) { s_deadObjects++; }

        internal static List<GameObject> AllGameObjects()
        {
            if (s_deadObjects > 0)
            {
                s_objects.RemoveAll(g => g.m_destroyed);
                s_deadObjects = 0;
            }
            return new List<GameObject>(s_objects);
        }

        internal static Object[] FindObjects(Type type, bool firstOnly)
        {
            List<Object> r = new List<Object>();
            bool isGo = type == typeof(GameObject) || type == typeof(Object);
            foreach (GameObject go in AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                // For type Object only GameObjects are returned and their components are skipped,
                // while Unity's FindObjectsOfType(typeof(Object)) lists components too.
                if (isGo && type.IsInstanceOfType(go)) r.Add(go);
                else
                    foreach (Component c in go.m_components)
                        if (type.IsInstanceOfType(c) && !c.m_destroyed) { r.Add(c); if (firstOnly) break; }
                if (firstOnly && r.Count > 0) break;
            }
            return r.ToArray();
        }

        internal static void MarkDontDestroy(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component c) go = c.m_gameObject;
            if (!Object.IsAlive(go)) return;
            // A child object marks its root as kept across scene loads here, whereas Unity's
            // DontDestroyOnLoad works only on root GameObjects (or components on them) and warns
            // for others.
            go.m_transform.root.m_gameObject.m_dontDestroyOnLoad = true;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!Object.IsAlive(obj)) return;
            s_destroyQueue.Add(new KeyValuePair<Object, double>(obj, t > 0f ? Time.s_time + t : -1));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            if (obj is GameObject go) Lifecycle.DestroyGameObject(go);
            else if (obj is Component c) Lifecycle.DestroyComponent(c);
            else obj.m_destroyed = true;
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 8 && s_destroyQueue.Count > 0; pass++)
            {
                var due = new List<Object>();
                for (int i = 0; i < s_destroyQueue.Count; i++)
                {
                    var kv = s_destroyQueue[i];
                    if (kv.Value < 0 || Time.s_time >= kv.Value || !Object.IsAlive(kv.Key))
                    {
                        due.Add(kv.Key);
                        s_destroyQueue.RemoveAt(i);
                        i--;
                    }
                }
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        // ---- scenes ----
        internal static Action SceneBuilder(string name, out int index)
        {
            index = name == null ? -1 : s_sceneOrder.IndexOf(name);
            return name != null && s_scenes.TryGetValue(name, out Action b) ? b : null;
        }

        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in AllGameObjects())
                if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyNow(go);
        }

        // ---- operations finished by outside work (HTTP), completed at the start of a frame ----
        internal static void Poll(AsyncOperation op, Func<bool> done) { Poll(done, op.Complete); }

        internal static void Poll(Func<bool> done, Action onDone)
        {
            s_polled.Add(onDone);
            s_polls.Add(done);
            s_pollStarts.Add(System.Diagnostics.Stopwatch.GetTimestamp());
        }

        // While outside work (HTTP) started in the last MaxWaitSeconds of real time is in flight, a frame of
        // deltaTime lasts up to that long in real time, so stepped frames do not run the game's clock ahead of
        // a prompt answer; work that takes longer no longer holds the frames back.
        const double MaxWaitSeconds = 2.0;

        static void WaitForOperations(float deltaTime)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            // The frame blocks in real time here, up to deltaTime seconds, while recently polled
            // work is still pending; Unity's own loop never waits on web requests.
            while (watch.Elapsed.TotalSeconds < deltaTime && AnyRecentPending())
                System.Threading.Thread.Sleep(1);
        }

        static bool AnyRecentPending()
        {
            long now = System.Diagnostics.Stopwatch.GetTimestamp();
            for (int i = 0; i < s_polls.Count; i++)
            {
                if ((now - s_pollStarts[i]) / (double)System.Diagnostics.Stopwatch.Frequency < MaxWaitSeconds && !SafeDone(s_polls[i]))
                    return true;
            }
            return false;
        }

        static bool SafeDone(Func<bool> done)
        {
            try { return done(); }
            catch (Exception) { return true; }
        }

        static void PollOperations()
        {
            for (int i = 0; i < s_polled.Count; i++)
            {
                bool done;
                try { done = s_polls[i](); }
                catch (Exception e) { Debug.LogException(e); done = true; }
                if (!done) continue;
                Action onDone = s_polled[i];
                s_polled.RemoveAt(i);
                s_polls.RemoveAt(i);
                s_pollStarts.RemoveAt(i);
                i--;
                try { onDone(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
