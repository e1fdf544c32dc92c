// Stands in for the Unity engine's coroutines, yield instructions and Invoke (written from the game's calls, not Unity's source).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_end = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }

        public override bool keepWaiting
        {
            get
            {
                if (m_end < 0f) m_end = Time.realtimeSinceStartup + waitTime;
                bool wait = Time.realtimeSinceStartup < m_end;
                if (!wait) m_end = -1f;
                return wait;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitUntil(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return !m_predicate(); } }
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_predicate;
        public WaitWhile(Func<bool> predicate) { m_predicate = predicate; }
        public override bool keepWaiting { get { return m_predicate(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_methodName;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal bool m_done;
        internal Coroutines.WaitKind m_kind;
        internal int m_yieldFrame;
        internal double m_until;
        internal object m_waitOn;
        internal readonly List<Coroutine> m_waiters = new List<Coroutine>();
        internal bool m_running;

        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;
        internal float m_progress;
        Action<AsyncOperation> m_completed;

        public bool isDone { get { return m_isDone; } }
        public float progress { get { return m_isDone ? 1f : m_progress; } }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// priority is only stored, and nothing in this file reads it, while Unity uses it to order
        /// pending async operations.
        /// </summary>
        public int priority { get; set; }

        public event Action<AsyncOperation> completed
        {
            add
            {
                if (m_isDone) value?.Invoke(this);
                else m_completed += value;
            }
            remove { m_completed -= value; }
        }

        internal void Complete()
        {
            if (m_isDone) return;
            m_isDone = true;
            m_progress = 1f;
            Action<AsyncOperation> c = m_completed;
            m_completed = null;
            if (c != null)
            {
                try { c(this); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    // Runs every coroutine: resumed after Update, at the end of the frame or after a fixed step, as Unity does.
    internal static class Coroutines
    {
        internal enum WaitKind { Frame, Seconds, EndOfFrame, Fixed, Coroutine, Async }

        static readonly List<Coroutine> s_all = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!Object.IsAlive(owner)) return null;
            Coroutine co = new Coroutine { m_owner = owner, m_root = routine, m_methodName = methodName };
            if (!owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.m_done = true;
                return co;
            }
            co.m_stack.Push(routine);
            s_all.Add(co);
            Advance(co);
            return co;
        }

        // Runs the coroutine until its next yield, then records what it waits for.
        static void Advance(Coroutine co)
        {
            if (co.m_done || co.m_running) return;
            co.m_running = true;
            try
            {
                while (true)
                {
                    if (co.m_done) return;
                    if (!Object.IsAlive(co.m_owner)) { Finish(co); return; }
                    IEnumerator top = co.m_stack.Peek();
                    bool moved;
                    try { moved = top.MoveNext(); }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        Finish(co);
                        return;
                    }
                    if (co.m_done) return;
                    if (!moved)
                    {
                        co.m_stack.Pop();
                        if (co.m_stack.Count == 0) { Finish(co); return; }
                        continue;
                    }
                    object y = top.Current;
                    co.m_yieldFrame = Time.frameCount;
                    co.m_waitOn = null;
                    if (y == null) co.m_kind = WaitKind.Frame;
                    else if (y is WaitForSeconds ws) { co.m_kind = WaitKind.Seconds; co.m_until = Time.s_time + ws.m_Seconds; }
                    else if (y is WaitForEndOfFrame) co.m_kind = WaitKind.EndOfFrame;
                    else if (y is WaitForFixedUpdate) co.m_kind = WaitKind.Fixed;
                    else if (y is Coroutine c)
                    {
                        if (c.m_done) co.m_kind = WaitKind.Frame;
                        else { co.m_kind = WaitKind.Coroutine; co.m_waitOn = c; c.m_waiters.Add(co); }
                    }
                    else if (y is AsyncOperation op)
                    {
                        if (op.isDone) co.m_kind = WaitKind.Frame;
                        else { co.m_kind = WaitKind.Async; co.m_waitOn = op; }
                    }
                    else if (y is IEnumerator nested)
                    {
                        co.m_stack.Push(nested);
                        continue;
                    }
                    else co.m_kind = WaitKind.Frame;
                    return;
                }
            }
            finally
            {
                co.m_running = false;
            }
        }

        static void Finish(Coroutine co)
        {
            if (co.m_done) return;
            co.m_done = true;
            co.m_stack.Clear();
            s_all.Remove(co);
            Coroutine[] waiters = co.m_waiters.ToArray();
            co.m_waiters.Clear();
            foreach (Coroutine w in waiters)
                if (!w.m_done && w.m_kind == WaitKind.Coroutine && w.m_waitOn == co) Advance(w);
        }

        static void Kill(Coroutine co)
        {
            if (co.m_done) return;
            co.m_done = true;
            co.m_stack.Clear();
            s_all.Remove(co);
            co.m_waiters.Clear();
        }

        static bool Ready(Coroutine co, WaitKind phase)
        {
            switch (co.m_kind)
            {
                case WaitKind.Frame: return phase == WaitKind.Frame && Time.frameCount > co.m_yieldFrame;
                case WaitKind.Seconds: return phase == WaitKind.Frame && Time.frameCount > co.m_yieldFrame && Time.s_time >= co.m_until;
                case WaitKind.EndOfFrame: return phase == WaitKind.EndOfFrame;
                case WaitKind.Fixed: return phase == WaitKind.Fixed;
                case WaitKind.Async: return phase == WaitKind.Frame && ((AsyncOperation)co.m_waitOn).isDone;
                case WaitKind.Coroutine: return phase == WaitKind.Frame && ((Coroutine)co.m_waitOn).m_done;
            }
            return false;
        }

        // phase Frame: after Update; EndOfFrame: after LateUpdate; Fixed: after each FixedUpdate.
        internal static void Resume(WaitKind phase)
        {
            foreach (Coroutine co in s_all.ToArray())
            {
                if (co.m_done) continue;
                if (!Object.IsAlive(co.m_owner)) { Kill(co); continue; }
                if (Ready(co, phase)) Advance(co);
            }
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co != null && co.m_owner == owner) Kill(co);
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            foreach (Coroutine co in s_all.ToArray())
                if (co.m_owner == owner && co.m_root == routine) Kill(co);
        }

        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine co in s_all.ToArray())
                if (co.m_owner == owner && co.m_methodName == methodName) Kill(co);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_all.ToArray())
                if (co.m_owner == owner) Kill(co);
        }

        internal static void Reset()
        {
            foreach (Coroutine co in s_all.ToArray()) Kill(co);
            s_all.Clear();
        }
    }

    // Invoke and InvokeRepeating, called after the coroutines of a frame.
    internal static class Invokes
    {
        sealed class Entry
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float rate;
            public bool dead;
        }

        static readonly List<Entry> s_entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float delay, float rate)
        {
            s_entries.Add(new Entry { owner = owner, method = method, time = Time.s_time + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_entries)
                if (e.owner == (object)owner && (method == null || e.method == method)) e.dead = true;
            s_entries.RemoveAll(e => e.dead);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_entries)
                if (!e.dead && e.owner == (object)owner && (method == null || e.method == method)) return true;
            return false;
        }

        internal static void Run()
        {
            foreach (Entry e in s_entries.ToArray())
            {
                if (e.dead) continue;
                if (!Object.IsAlive(e.owner)) { e.dead = true; continue; }
                if (Time.s_time < e.time) continue;
                if (e.rate > 0f) e.time += e.rate;
                else e.dead = true;
                Lifecycle.CallByName(e.owner, e.method, null);
            }
            s_entries.RemoveAll(e => e.dead);
        }

        internal static void Reset() { s_entries.Clear(); }
    }
}
