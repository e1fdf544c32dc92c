// Stands in for the Unity engine's script life cycle (written from the game's calls, not Unity's source).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Adds components, runs Awake/OnEnable/OnDisable/OnDestroy in Unity's order and calls messages by reflection.
    internal static class Lifecycle
    {
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static int s_forgotten;

        // The live behaviours in creation order, as a snapshot safe to iterate while behaviours come and go.
        internal static MonoBehaviour[] Behaviours()
        {
            if (s_forgotten > 0)
            {
                s_behaviours.RemoveAll(m => m.m_destroyed);
                s_forgotten = 0;
            }
            return s_behaviours.ToArray();
        }
        static readonly List<Behaviour> s_pending = new List<Behaviour>();
        static readonly HashSet<object> s_pendingSet = new HashSet<object>(ReferenceEqualityComparer.Instance);
        static int s_defer;
        static int s_fillDepth;
        internal const int MaxFillDepth = 8;
        static readonly List<Type> s_fillPath = new List<Type>();

        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new Dictionary<(Type, string, int), MethodInfo>();

        // ---- reflection ----
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            lock (s_methods)
            {
                if (s_methods.TryGetValue(key, out MethodInfo cached)) return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    if (m.GetParameters().Length != argCount) continue;
                    found = m;
                    break;
                }
                if (found != null) break;
            }
            lock (s_methods) s_methods[key] = found;
            return found;
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        // Calls a message like Awake/Update; a message returning IEnumerator runs as a coroutine.
        internal static void CallMessage(Object target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m == null) return;
            object r = Invoke(m, target, null);
            // Any message that returns an IEnumerator, Awake or Update included, starts a
            // coroutine here, whereas Unity runs only some messages, such as Start, as coroutines.
            if (r is IEnumerator e && target is MonoBehaviour mb) Coroutines.Start(mb, e, null);
        }

        internal static void CallMessage(Object target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 1);
            if (m == null)
            {
                CallMessage(target, name);
                return;
            }
            object r = Invoke(m, target, new object[] { arg });
            if (r is IEnumerator e && target is MonoBehaviour mb) Coroutines.Start(mb, e, null);
        }

        internal static object CallByName(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = value != null ? FindMethod(mb.GetType(), name, 1) : null;
            if (m == null) m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return null;
            return Invoke(m, mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
        }

        // ---- adding components ----
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !Object.IsAlive(go)) return null;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.m_transform is RectTransform)) ReplaceWithRectTransform(go);
                return go.m_transform;
            }
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: cannot add a component of type " + type);
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                {
                    if (req == null || req.IsAbstract) continue;
                    bool has = false;
                    foreach (Component c in go.m_components) if (req.IsInstanceOfType(c)) has = true;
                    if (!has) AddComponent(go, req);
                }
            }
            Component comp = (Component)Activator.CreateInstance(type, true);
            Attach(go, comp);
            // a component type already being filled further up does not fill again, so cycles end
            if (s_fillDepth < MaxFillDepth && !s_fillPath.Contains(type))
            {
                s_fillDepth++;
                s_fillPath.Add(type);
                try { SerializedFill.Fill(comp, go); }
                finally { s_fillDepth--; s_fillPath.RemoveAt(s_fillPath.Count - 1); }
            }
            if (comp is Behaviour b) Activate(b);
            return comp;
        }

        internal static void Attach(GameObject go, Component comp)
        {
            comp.m_gameObject = go;
            go.m_components.Add(comp);
            if (comp is MonoBehaviour mb) s_behaviours.Add(mb);
        }

        static void ReplaceWithRectTransform(GameObject go)
        {
            Transform old = go.m_transform;
            RectTransform rt = new RectTransform();
            rt.m_gameObject = go;
            rt.CopyFrom(old);
            rt.m_parent = old.m_parent;
            if (old.m_parent != null)
            {
                int i = old.m_parent.m_children.IndexOf(old);
                old.m_parent.m_children[i] = rt;
            }
            foreach (Transform c in old.m_children)
            {
                c.m_parent = rt;
                rt.m_children.Add(c);
            }
            old.m_children.Clear();
            old.m_parent = null;
            int idx = go.m_components.IndexOf(old);
            go.m_components[idx] = rt;
            go.m_transform = rt;
            old.m_destroyed = true;
        }

        // ---- deferring Awake while a scene or a clone is built ----
        internal static void BeginDefer() { s_defer++; }

        internal static void EndDefer()
        {
            s_defer--;
            if (s_defer > 0) return;
            while (s_pending.Count > 0)
            {
                Behaviour[] list = s_pending.ToArray();
                s_pending.Clear();
                s_pendingSet.Clear();
                foreach (Behaviour b in list) Activate(b);
            }
        }

        // ---- activation ----
        internal static void Activate(Behaviour b)
        {
            if (!Object.IsAlive(b) || b.m_gameObject == null || !b.m_gameObject.activeInHierarchy) return;
            if (s_defer > 0)
            {
                if (s_pendingSet.Add(b)) s_pending.Add(b);
                return;
            }
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null) return;
            if (!mb.m_awoken)
            {
                mb.m_awoken = true;
                CallMessage(mb, "Awake");
                if (!Object.IsAlive(mb) || !mb.m_gameObject.activeInHierarchy) return;
            }
            if (mb.m_enabled && !mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = true;
                CallMessage(mb, "OnEnable");
            }
        }

        internal static void Deactivate(Behaviour b, bool objectDeactivated)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null) return;
            if (mb.m_onEnableCalled)
            {
                mb.m_onEnableCalled = false;
                CallMessage(mb, "OnDisable");
            }
            if (objectDeactivated) Coroutines.StopAll(mb);
        }

        internal static void OnEnabledChanged(Behaviour b)
        {
            if (!Object.IsAlive(b) || b.m_gameObject == null || !b.m_gameObject.activeInHierarchy) return;
            if (b.m_enabled) Activate(b);
            else Deactivate(b, false);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (!Object.IsAlive(go) || go.m_activeSelf == value) return;
            bool before = go.activeInHierarchy;
            go.m_activeSelf = value;
            HierarchyActiveChanged(go, before);
        }

        // Runs the messages of a subtree whose active state in the hierarchy may have changed.
        internal static void HierarchyActiveChanged(GameObject go, bool before)
        {
            bool after = go.activeInHierarchy;
            if (before == after) return;
            if (after) ActivateTree(go);
            else DeactivateTree(go);
        }

        internal static void ActivateTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is Behaviour b) Activate(b);
                if (!go.activeInHierarchy) return;
            }
            foreach (Transform child in go.m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf) ActivateTree(child.m_gameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
                if (c is Behaviour b) Deactivate(b, true);
            foreach (Transform child in go.m_transform.m_children.ToArray())
                if (child.m_gameObject.m_activeSelf) DeactivateTree(child.m_gameObject);
        }

        // ---- destroying ----
        internal static void DestroyGameObject(GameObject go)
        {
            if (go.m_destroyed) return;
            if (go.activeInHierarchy) DeactivateTree(go);
            DestroyTree(go);
            Transform t = go.m_transform;
            if (t.m_parent != null) t.m_parent.m_children.Remove(t);
            t.m_parent = null;
        }

        static void DestroyTree(GameObject go)
        {
            if (go.m_destroyed) return;
            foreach (Transform child in go.m_transform.m_children.ToArray()) DestroyTree(child.m_gameObject);
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_onEnableCalled)
                    {
                        mb.m_onEnableCalled = false;
                        CallMessage(mb, "OnDisable");
                    }
                    if (mb.m_awoken) CallMessage(mb, "OnDestroy");
                    Forget(mb);
                }
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            EngineHost.UnregisterGameObject(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.m_destroyed) return;
            if (c is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
                return;
            }
            if (c is MonoBehaviour mb)
            {
                if (mb.m_onEnableCalled)
                {
                    mb.m_onEnableCalled = false;
                    CallMessage(mb, "OnDisable");
                }
                if (mb.m_awoken) CallMessage(mb, "OnDestroy");
                Forget(mb);
            }
            c.m_destroyed = true;
            if (c.m_gameObject != null) c.m_gameObject.m_components.Remove(c);
        }

        static void Forget(MonoBehaviour mb)
        {
            Coroutines.StopAll(mb);
            Invokes.Cancel(mb, null);
            s_forgotten++;
        }

        internal static void Reset()
        {
            s_behaviours.Clear();
            s_forgotten = 0;
            s_pending.Clear();
            s_pendingSet.Clear();
            s_defer = 0;
            s_fillDepth = 0;
            s_fillPath.Clear();
        }
    }
}
