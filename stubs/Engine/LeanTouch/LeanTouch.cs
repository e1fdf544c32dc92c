// Stands in for the Lean Touch input plug-in (namespace Lean), written from the game's calls: LeanTouch's static
// finger events and helpers, and LeanFinger. There is no touch screen: a test or the Player reports touches
// through the stand-in entry below, and the events fire in Lean Touch's order.
//
// Stand-in entry (static, on LeanTouch):
//   SimulateFingerDown(index, screenPosition, overGui = false)  a finger touches: OnFingerDown
//   SimulateFingerMove(index, screenPosition)                   the finger moves: DeltaScreenPosition of the next
//                                                               frame (or of this frame, when called inside one)
//   SimulateFingerUp(index)                                     the finger lifts: OnFingerUp, then OnFingerTap when
//                                                               it was short (Age <= TapThreshold) and still
//                                                               (TotalDeltaMagnitude < SwipeThreshold), else
//                                                               OnFingerSwipe when it moved that far
//   SimulateTap(screenPosition, overGui = false)                down and up at once (a tap)
// While a finger is down, every frame raises OnFingerSet, and OnFingerHeldDown once when its Age passes
// HeldThreshold (a hidden runner object does this each frame). Age counts unscaled game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        internal int m_moveFrame = -1;
        internal Vector2 m_lastScreenPosition;
        internal double m_startTime;
        internal bool m_heldSent;

        public int Index;
        public bool IsOverGui;
        public Vector2 StartScreenPosition;
        public Vector2 ScreenPosition;
        public float TotalDeltaMagnitude;
        public bool Tap;
        public bool Up;

        /// <summary>Seconds since the finger touched.</summary>
        public float Age { get { return (float)(Time.unscaledTime - m_startTime); } }

        /// <summary>The position at the previous frame.</summary>
        public Vector2 LastScreenPosition { get { return m_moveFrame == Time.frameCount ? m_lastScreenPosition : ScreenPosition; } }

        /// <summary>How far the finger moved since the previous frame.</summary>
        public Vector2 DeltaScreenPosition { get { return ScreenPosition - LastScreenPosition; } }

        public Vector2 ScreenDelta { get { return ScreenPosition - StartScreenPosition; } }

        public Ray GetRay(Camera camera = null)
        {
            if (camera == null) camera = Camera.main;
            if (camera == null) return new Ray(Vector3.zero, Vector3.forward);
            return camera.ScreenPointToRay(new Vector3(ScreenPosition.x, ScreenPosition.y, 0f));
        }

        /// <summary>The world point under the finger at distance in front of the camera.</summary>
        public Vector3 GetWorldPosition(float distance, Camera camera = null)
        {
            if (camera == null) camera = Camera.main;
            if (camera == null) return Vector3.zero;
            return camera.ScreenToWorldPoint(new Vector3(ScreenPosition.x, ScreenPosition.y, distance));
        }
    }

    public class LeanTouch : MonoBehaviour
    {
        static readonly List<LeanFinger> s_fingers = new List<LeanFinger>();
        static LeanTouch s_runner;

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerSet;
        public static event Action<LeanFinger> OnFingerUp;
        public static event Action<LeanFinger> OnFingerTap;
        public static event Action<LeanFinger> OnFingerSwipe;
        public static event Action<LeanFinger> OnFingerHeldDown;

        /// <summary>Longest touch, in seconds, that counts as a tap.</summary>
        public static float TapThreshold = 0.2f;
        /// <summary>Pixels a finger must move to count as a swipe rather than a tap.</summary>
        public static float SwipeThreshold = 50f;
        /// <summary>Seconds a finger must stay down before OnFingerHeldDown.</summary>
        public static float HeldThreshold = 0.5f;

        /// <summary>The fingers now touching.</summary>
        public static List<LeanFinger> Fingers { get { return s_fingers; } }

        /// <summary>How much the fingers spread since the previous frame (1 with fewer than two fingers).</summary>
        public static float PinchScale
        {
            get
            {
                if (s_fingers.Count < 2) return 1f;
                float now = AverageSpread(false), last = AverageSpread(true);
                return last > 0f ? now / last : 1f;
            }
        }

        static float AverageSpread(bool last)
        {
            Vector2 centre = Vector2.zero;
            foreach (LeanFinger f in s_fingers) centre += last ? f.LastScreenPosition : f.ScreenPosition;
            centre /= s_fingers.Count;
            float total = 0f;
            foreach (LeanFinger f in s_fingers) total += ((last ? f.LastScreenPosition : f.ScreenPosition) - centre).magnitude;
            return total / s_fingers.Count;
        }

        /// <summary>Moves a transform by a screen delta, as seen through the main camera.</summary>
        public static void MoveObject(Transform transform, Vector2 deltaScreenPosition, Camera camera = null)
        {
            if (transform == null) return;
            if (camera == null) camera = Camera.main;
            if (camera == null) return;
            Vector3 screen = camera.WorldToScreenPoint(transform.position);
            screen.x += deltaScreenPosition.x;
            screen.y += deltaScreenPosition.y;
            transform.position = camera.ScreenToWorldPoint(screen);
        }

        // ---- stand-in entry ----

        public static LeanFinger SimulateFingerDown(int index, Vector2 screenPosition, bool overGui = false)
        {
            EnsureRunner();
            LeanFinger f = Find(index);
            if (f != null) SimulateFingerUp(index);
            f = new LeanFinger
            {
                Index = index,
                IsOverGui = overGui,
                StartScreenPosition = screenPosition,
                ScreenPosition = screenPosition,
                m_lastScreenPosition = screenPosition,
                m_startTime = Time.unscaledTime
            };
            s_fingers.Add(f);
            OnFingerDown?.Invoke(f);
            return f;
        }

        public static void SimulateFingerMove(int index, Vector2 screenPosition)
        {
            LeanFinger f = Find(index);
            if (f == null) return;
            int frame = EngineHost.InFrame ? Time.frameCount : Time.frameCount + 1;
            if (f.m_moveFrame != frame)
            {
                f.m_lastScreenPosition = f.ScreenPosition;
                f.m_moveFrame = frame;
            }
            f.TotalDeltaMagnitude += (screenPosition - f.ScreenPosition).magnitude;
            f.ScreenPosition = screenPosition;
        }

        public static void SimulateFingerUp(int index)
        {
            LeanFinger f = Find(index);
            if (f == null) return;
            f.Up = true;
            OnFingerUp?.Invoke(f);
            if (f.Age <= TapThreshold && f.TotalDeltaMagnitude < SwipeThreshold)
            {
                f.Tap = true;
                OnFingerTap?.Invoke(f);
            }
            else if (f.TotalDeltaMagnitude >= SwipeThreshold)
            {
                OnFingerSwipe?.Invoke(f);
            }
            s_fingers.Remove(f);
        }

        public static void SimulateTap(Vector2 screenPosition, bool overGui = false)
        {
            int index = 0;
            while (Find(index) != null) index++;
            SimulateFingerDown(index, screenPosition, overGui);
            SimulateFingerUp(index);
        }

        static LeanFinger Find(int index)
        {
            foreach (LeanFinger f in s_fingers) if (f.Index == index) return f;
            return null;
        }

        static void EnsureRunner()
        {
            if (s_runner != null) return;
            GameObject go = new GameObject("LeanTouch");
            DontDestroyOnLoad(go);
            s_runner = go.AddComponent<LeanTouch>();
        }

        void Awake() { if (s_runner == null) s_runner = this; }

        void OnDestroy()
        {
            if (s_runner == this)
            {
                s_runner = null;
                s_fingers.Clear();
            }
        }

        // Each frame: OnFingerSet for every finger down, and OnFingerHeldDown once a finger has been held long enough.
        void Update()
        {
            if (s_runner != this) return;
            foreach (LeanFinger f in s_fingers.ToArray())
            {
                if (!s_fingers.Contains(f)) continue;
                OnFingerSet?.Invoke(f);
                if (!f.m_heldSent && f.Age >= HeldThreshold && s_fingers.Contains(f))
                {
                    f.m_heldSent = true;
                    OnFingerHeldDown?.Invoke(f);
                }
            }
        }
    }
}
