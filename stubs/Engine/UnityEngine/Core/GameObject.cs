// Stands in for the Unity engine's GameObject (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_placeholder;   // created by Resources or by filling a serialized field: asked components are added
        internal bool m_asset;         // a Resources asset: not in the scene, runs no life cycle
        internal bool m_dontDestroyOnLoad;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            Init(name, false, false);
        }

        public GameObject(string name, params Type[] components)
        {
            bool rect = false;
            if (components != null)
                foreach (Type t in components) if (t == typeof(RectTransform)) rect = true;
            Init(name, rect, false);
            if (components != null)
                foreach (Type t in components)
                    if (t != null && !typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            Init(name, rect, asset);
        }

        void Init(string name, bool rect, bool asset)
        {
            m_name = name;
            m_asset = asset;
            Transform tr = rect ? new RectTransform() : new Transform();
            tr.m_gameObject = this;
            m_transform = tr;
            m_components.Add(tr);
            if (!asset) EngineHost.RegisterGameObject(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_transform; } }

        public string tag
        {
            get { return m_tag; }
            // Any string is stored as the tag, and null becomes "Untagged"; Unity rejects a tag
            // that is not defined in the project.
            set { m_tag = value ?? "Untagged"; }
        }

        /// <summary>
        /// Any int is stored as the layer; Unity only accepts layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag) { return m_tag == tag; }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed || !m_activeSelf) return false;
                Transform p = m_transform.m_parent;
                if (p == null) return !m_asset;
                return p.m_gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value) { Lifecycle.SetActive(this, value); }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return Lifecycle.AddComponent(this, componentType); }

        internal bool ShouldAddBlank(Type t)
        {
            return m_placeholder && !m_destroyed && t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components) if (c is T t && IsAlive(c)) return t;
            // On a placeholder object, asking for a component it lacks adds a new one and returns
            // it, unlike Unity, which returns null.
            if (ShouldAddBlank(typeof(T))) return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components) if (type.IsInstanceOfType(c) && IsAlive(c)) return c;
            if (ShouldAddBlank(type)) return AddComponent(type);
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
            {
                if (!IsAlive(c)) continue;
                for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                    if (t.Name == type || t.FullName == type) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> r = new List<T>();
            GetComponents(r);
            return r.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in m_components.ToArray()) if (c is T t && IsAlive(c)) results.Add(t);
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> r = new List<Component>();
            foreach (Component c in m_components.ToArray()) if (type.IsInstanceOfType(c) && IsAlive(c)) r.Add(c);
            return r.ToArray();
        }

        internal void CollectInChildren(Type type, bool includeInactive, List<Component> into, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_components.ToArray())
            {
                if (type.IsInstanceOfType(c) && IsAlive(c))
                {
                    into.Add(c);
                    if (firstOnly) return;
                }
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.m_gameObject.CollectInChildren(type, includeInactive, into, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            CollectInChildren(type, includeInactive, r, true);
            if (r.Count > 0) return r[0];
            // As with GetComponent, a placeholder object gets the missing component added here
            // instead of giving null as Unity does.
            if (ShouldAddBlank(type)) return AddComponent(type);
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> r = new List<T>();
            GetComponentsInChildren(includeInactive, r);
            return r.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            List<Component> r = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, r, false);
            foreach (Component c in r) results.Add((T)(object)c);
        }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            CollectInChildren(type, includeInactive, r, false);
            return r.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                GameObject go = t.m_gameObject;
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components) if (type.IsInstanceOfType(c) && IsAlive(c)) return c;
            }
            // A placeholder object gets the missing component added here instead of giving null as
            // Unity does.
            if (ShouldAddBlank(type)) return AddComponent(type);
            return null;
        }

        // ---- finding ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string path = rooted ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            foreach (GameObject go in EngineHost.AllGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (slash < 0)
                {
                    if (go.name == path && (!rooted || go.m_transform.m_parent == null)) return go;
                    continue;
                }
                if (go.m_transform.m_parent != null || go.name != path.Substring(0, slash)) continue;
                Transform t = go.m_transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.AllGameObjects())
                if (go.activeInHierarchy && go.m_tag == tag) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject go in EngineHost.AllGameObjects())
                if (go.activeInHierarchy && go.m_tag == tag) r.Add(go);
            return r.ToArray();
        }
    }

}
