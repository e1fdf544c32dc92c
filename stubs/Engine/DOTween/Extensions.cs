// Stands in for the DOTween plug-in's extension methods (namespace DG.Tweening), written from the game's calls:
// the shortcut that starts a tween on a Transform, the settings chained on a tween, and the controls of a tween.
// See DOTween.cs: values are set at once, callbacks run at the next frame.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Tweener t = DOTween.To(() => target.position, x => target.position = x, endValue, duration);
            t.target = target;
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>The end value is taken as an offset from the start value.</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t == null || t.killed) return t;
            t.isRelative = isRelative;
            t.ApplyEnd();
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t == null || t.killed) return t;
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            t.ApplyEnd();
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.Add(t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.Add(t); return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.AddCallback(callback); return s; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t != null) t.Kill(complete); }

        /// <summary>Finishes the tween now: end value, then its callbacks.</summary>
        public static void Complete(this Tween t)
        {
            if (t != null && !t.killed && t.pending) t.Finish();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed && !t.playing)
            {
                t.playing = true;
                t.onPlay?.Invoke();
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && !t.killed && t.playing)
            {
                t.playing = false;
                t.onPause?.Invoke();
            }
            return t;
        }

        /// <summary>Plays the tween again from its start: end value at once, callbacks at the next frame.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || t.killed) return;
            t.complete = false;
            t.started = false;
            t.playing = true;
            t.ApplyEnd();
            t.Schedule();
        }

        /// <summary>Puts the start value back and pauses the tween.</summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || t.killed) return;
            t.ApplyStart();
            t.complete = false;
            t.started = false;
            t.playing = false;
            t.Schedule();
            t.onRewind?.Invoke();
        }

        public static bool IsActive(this Tween t) { return t != null && !t.killed; }
        public static bool IsPlaying(this Tween t) { return t != null && !t.killed && t.playing && t.pending; }
        public static bool IsComplete(this Tween t) { return t != null && t.complete; }
    }
}
