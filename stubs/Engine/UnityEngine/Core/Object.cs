// Stands in for the Unity engine's UnityEngine.Object (written from the game's calls, not Unity's source).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal bool m_destroyed;
        internal string m_name;
        int m_id;

        public Object() { m_id = --s_nextId; }

        // A blank instance of an Object type (a placeholder for art or data that no scene or asset file provides).
        internal static Object CreateBlank(Type type, string name)
        {
            Object o;
            if (type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                o = (Object)Activator.CreateInstance(type, true);
            else
            {
                o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                o.m_id = --s_nextId;
            }
            o.m_name = name;
            return o;
        }

        internal Object ShallowClone()
        {
            Object c = (Object)MemberwiseClone();
            c.m_id = --s_nextId;
            c.m_destroyed = false;
            return c;
        }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value; }

        public int GetInstanceID() { return m_id; }

        public override int GetHashCode() { return m_id; }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareObjects(this, o);
        }

        public override string ToString() { return (m_name ?? "") + " (" + GetType().FullName + ")"; }

        internal static bool IsAlive(Object o) { return (object)o != null && !o.m_destroyed; }

        static bool CompareObjects(Object a, Object b)
        {
            bool aNull = !IsAlive(a), bNull = !IsAlive(b);
            if (aNull && bNull) return true;
            if (aNull || bNull) return false;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) { return CompareObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareObjects(x, y); }
        public static implicit operator bool(Object exists) { return IsAlive(exists); }

        // ---- Instantiate ----
        public static Object Instantiate(Object original) { return ObjectCloner.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return ObjectCloner.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return ObjectCloner.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return ObjectCloner.Clone(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return ObjectCloner.Clone(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)ObjectCloner.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)ObjectCloner.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)ObjectCloner.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)ObjectCloner.Clone(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)ObjectCloner.Clone(original, parent, true, position, rotation); }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { EngineHost.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored in this stub, while Unity refuses to destroy an asset
        /// unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineHost.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) { EngineHost.MarkDontDestroy(target); }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = EngineHost.FindObjects(type, true);
            return all.Length > 0 ? all[0] : null;
        }
        public static Object[] FindObjectsOfType(Type type) { return EngineHost.FindObjects(type, false); }
    }
}
