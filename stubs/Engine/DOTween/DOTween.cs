// Stands in for the DOTween tweening plug-in and its DOTweenAnimation component (namespace DG.Tweening), written
// from the game's calls. Nothing is animated: a tween sets its target to the end value at once (start + end for a
// relative tween; the start again after an even number of yoyo loops), and its callbacks OnStart, OnUpdate and
// OnComplete run, in that order, at the next frame (or at once through Complete), so the callbacks chained after
// the tween is made are all called. A tween that loops forever sets its end value once and never completes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc,
        InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum UpdateType { Normal, Late, Fixed, Manual }

    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isRelative;
        internal bool autoKill = true;
        internal bool playing = true;
        internal bool pending;
        internal bool started;
        internal bool complete;
        internal bool killed;
        internal TweenCallback onStart, onUpdate, onComplete, onKill, onPlay, onPause, onRewind;

        /// <summary>Sets the end value (or, when rewinding, the start value) on the target.</summary>
        internal abstract void ApplyEnd();
        internal abstract void ApplyStart();

        internal bool Infinite { get { return loops < 0; } }

        // Runs the callbacks of a finished run: OnStart, OnUpdate, then OnComplete (not for endless loops).
        internal void Finish()
        {
            pending = false;
            if (killed) return;
            ApplyEnd();
            if (!started)
            {
                started = true;
                onStart?.Invoke();
            }
            onUpdate?.Invoke();
            if (Infinite) return;
            complete = true;
            onComplete?.Invoke();
            if (autoKill) Kill(false);
        }

        internal void Kill(bool completeFirst)
        {
            if (killed) return;
            if (completeFirst && !complete) Finish();
            if (killed) return;
            killed = true;
            pending = false;
            DOTween.Remove(this);
            onKill?.Invoke();
        }

        internal void Schedule()
        {
            if (killed || complete && !Infinite) return;
            pending = true;
            DOTween.Schedule(this);
        }
    }

    public class Tweener : Tween { internal override void ApplyEnd() { } internal override void ApplyStart() { } }

    /// <summary>A tween of one value read through a getter and written through a setter.</summary>
    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOSetter<T> m_setter;
        readonly Func<T, T, float, T> m_lerp;
        readonly Func<T, T, T> m_add;
        readonly T m_start;
        readonly T m_end;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            m_setter = setter;
            m_lerp = lerp;
            m_add = add;
            m_start = getter();
            m_end = endValue;
        }

        internal override void ApplyEnd()
        {
            T end = isRelative ? m_add(m_start, m_end) : m_end;
            float position = 1f;
            if (loops > 1)
            {
                if (loopType == LoopType.Yoyo) position = loops % 2 == 0 ? 0f : 1f;
                else if (loopType == LoopType.Incremental) position = loops;
            }
            // In this stub the final value for the given loops is written in one step, whereas
            // DOTween writes intermediate values on every frame of the tween.
            Set(m_lerp(m_start, end, position));
        }

        internal override void ApplyStart() { Set(m_start); }

        void Set(T value)
        {
            try { m_setter(value); }
            catch (Exception e) { Debug.LogWarning("DOTween: a tween's target could not be set: " + e.Message); }
        }
    }

    /// <summary>A group of tweens run one after another; here they all finish together.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> m_tweens = new List<Tween>();
        readonly List<TweenCallback> m_callbacks = new List<TweenCallback>();

        internal void Add(Tween t)
        {
            if (t == null) return;
            DOTween.Remove(t);
            t.pending = false;
            m_tweens.Add(t);
        }

        internal void AddCallback(TweenCallback c) { if (c != null) m_callbacks.Add(c); }

        internal override void ApplyEnd()
        {
            // In this stub every nested tween and callback finishes at the same moment, whereas a
            // DOTween Sequence runs appended tweens one after another and keeps their gaps and
            // insert positions.
            foreach (Tween t in m_tweens.ToArray()) t.Finish();
            foreach (TweenCallback c in m_callbacks.ToArray()) c();
        }

        internal override void ApplyStart()
        {
            for (int i = m_tweens.Count - 1; i >= 0; i--) m_tweens[i].ApplyStart();
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();
        static DOTweenRunner s_runner;

        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        public static bool useSafeMode = true;

        /// <summary>
        /// In this stub recycleAllByDefault is ignored, whereas DOTween uses it to choose whether
        /// tweens are recycled by default.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (useSafeMode.HasValue) DOTween.useSafeMode = useSafeMode.Value;
            if (logBehaviour.HasValue) DOTween.logBehaviour = logBehaviour.Value;
            EnsureRunner();
        }

        /// <summary>
        /// In this stub the duration is ignored by this and every other To overload, unlike
        /// DOTween, which moves the value over that many seconds.
        /// </summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(new ValueTweener<float>(getter, setter, endValue, Mathf.LerpUnclamped, (a, b) => a + b));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(new ValueTweener<int>(getter, setter, endValue, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Make(new ValueTweener<Vector2>(getter, setter, endValue, (a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t), (a, b) => new Vector2(a.x + b.x, a.y + b.y)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(new ValueTweener<Vector3>(getter, setter, endValue, LerpVector3, (a, b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z)));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Make(new ValueTweener<Color>(getter, setter, endValue,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a)));
        }

        internal static Vector3 LerpVector3(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            s.Schedule();
            return s;
        }

        /// <summary>Kills the tweens with this target or id; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in Snapshot())
                if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] all = Snapshot();
            foreach (Tween t in all) t.Kill(complete);
            return all.Length;
        }

        /// <summary>Finishes every waiting tween now, calling its callbacks.</summary>
        public static int CompleteAll()
        {
            int n = 0;
            foreach (Tween t in Snapshot()) if (t.pending) { t.Finish(); n++; }
            return n;
        }

        internal static T Make<T>(T t) where T : Tween
        {
            // In this stub the end value is set as soon as the tween is made, whereas DOTween
            // starts from the current value and reaches the end only when the duration has run
            // out.
            t.ApplyEnd();
            t.Schedule();
            return t;
        }

        internal static void Schedule(Tween t)
        {
            lock (s_tweens) if (!s_tweens.Contains(t)) s_tweens.Add(t);
            EnsureRunner();
        }

        internal static void Remove(Tween t) { lock (s_tweens) s_tweens.Remove(t); }

        static Tween[] Snapshot() { lock (s_tweens) return s_tweens.ToArray(); }

        static void EnsureRunner()
        {
            if (s_runner != null) return;
            GameObject go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            s_runner = go.AddComponent<DOTweenRunner>();
        }

        // Called once a frame: waiting, playing tweens finish.
        internal static void Update()
        {
            // In this stub a waiting, playing tween finishes on the first frame it is seen, not
            // after its delay and duration as in DOTween.
            foreach (Tween t in Snapshot())
                if (t.pending && t.playing && !t.killed) t.Finish();
        }
    }

    /// <summary>The hidden object whose Update finishes the waiting tweens.</summary>
    internal sealed class DOTweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }
}
