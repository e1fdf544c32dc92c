// Stands in for the Unity engine's Instantiate and its serialized-field filling (written from the game's calls, not Unity's source).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // Which fields Unity would serialize, shared by cloning and filling.
    internal static class SerializedFields
    {
        internal static readonly Assembly EngineAssembly = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_cache = new Dictionary<Type, FieldInfo[]>();

        static bool IsCoreType(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(ScriptableObject) || t == typeof(object) || t == typeof(Transform) || t == typeof(RectTransform);
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral) return false;
            if (f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        // Fields to copy from type t (its own and its bases' up to the core types). Engine stand-in types copy all
        // their plain state; the game's types copy the fields Unity serializes.
        internal static FieldInfo[] CopyFields(Type type)
        {
            lock (s_cache)
            {
                if (s_cache.TryGetValue(type, out FieldInfo[] r)) return r;
            }
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && !IsCoreType(t); t = t.BaseType)
            {
                bool engine = t.Assembly == EngineAssembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.IsInitOnly && !f.FieldType.IsValueType) continue;
                    if (engine || IsSerialized(f)) list.Add(f);
                }
            }
            FieldInfo[] arr = list.ToArray();
            lock (s_cache) s_cache[type] = arr;
            return arr;
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        // A plain class Unity would serialize inline (not an Object, not a collection of the base library).
        internal static bool IsSerializableClass(Type t)
        {
            if (!t.IsClass || t.IsAbstract || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t == typeof(string) || t.IsArray || IsList(t)) return false;
            if (t.Assembly == typeof(object).Assembly) return false;
            if (t.Assembly == EngineAssembly) return t.IsSerializable || typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t);
            return t.IsSerializable;
        }
    }

    internal static class ObjectCloner
    {
        static readonly object Skip = new object();

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.m_gameObject;
            if (srcGo == null)
            {
                Object copy = original.ShallowClone();
                copy.m_name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CreateTree(srcGo, map);
            List<KeyValuePair<object, object>> pairs = new List<KeyValuePair<object, object>>(map);
            foreach (KeyValuePair<object, object> kv in pairs)
                if (kv.Key is Component sc && !(sc is Transform)) CopyComponent(sc, (Component)kv.Value, map);
            root.m_name = srcGo.name + "(Clone)";

            Transform rt = root.m_transform, st = srcGo.m_transform;
            if (pos.HasValue)
            {
                if (parent != null) rt.SetParent(parent, false);
                rt.position = pos.Value;
                rt.rotation = rot ?? Quaternion.identity;
            }
            else if (parent != null)
            {
                rt.SetParent(parent, false);
                if (worldSpace)
                {
                    rt.position = st.position;
                    rt.rotation = st.rotation;
                }
            }
            Lifecycle.ActivateTree(root);
            if (srcComp != null) return (Object)map[srcComp];
            return root;
        }

        static GameObject CreateTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.m_name, src.m_transform is RectTransform, false);
            map[src] = go;
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_placeholder = src.m_placeholder;
            go.m_transform.CopyFrom(src.m_transform);
            map[src.m_transform] = go.m_transform;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || !Object.IsAlive(c)) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                Lifecycle.Attach(go, nc);
                if (c is Behaviour b) ((Behaviour)nc).m_enabled = b.m_enabled;
                map[c] = nc;
            }
            foreach (Transform child in src.m_transform.m_children)
            {
                if (!Object.IsAlive(child.m_gameObject)) continue;
                GameObject cc = CreateTree(child.m_gameObject, map);
                cc.m_transform.m_parent = go.m_transform;
                go.m_transform.m_children.Add(cc.m_transform);
            }
            return go;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields.CopyFields(src.GetType()))
            {
                object v = CopyValue(f.GetValue(src), map, 0);
                if (v != Skip) f.SetValue(dst, v);
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            // A null value stays null in this stub even when the field's type is a serializable
            // class, unlike Unity, whose instantiated copy gets a new default instance for such a
            // field.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (depth > 10) return Skip;
            if (v is Array arr)
            {
                if (arr.Rank != 1) return Skip;
                Array na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object item = arr.GetValue(i);
                    object e = CopyValue(item, map, depth + 1);
                    na.SetValue(e == Skip ? item : e, i);
                }
                return na;
            }
            if (SerializedFields.IsList(t))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e = CopyValue(item, map, depth + 1);
                    nl.Add(e == Skip ? item : e);
                }
                return nl;
            }
            if (!SerializedFields.IsSerializableClass(t)) return Skip;
            // A plain object reached twice through the fields is copied once and then shared by
            // both places here, whereas Unity, without SerializeReference, gives each field its
            // own separate copy.
            if (map.TryGetValue(v, out object done)) return done;
            object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
            map[v] = copy;
            foreach (FieldInfo f in SerializedFields.CopyFields(t))
            {
                object fv = CopyValue(f.GetValue(v), map, depth + 1);
                if (fv != Skip) f.SetValue(copy, fv);
            }
            return copy;
        }
    }

    // Fills the serialized fields that a scene or prefab would have set with blank objects.
    internal static class SerializedFill
    {
        internal static void Fill(Component comp, GameObject go)
        {
            FillObject(comp, comp.GetType(), go, 0);
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fillFields = new Dictionary<Type, FieldInfo[]>();

        // The serialized fields of the game's own types (stand-in types fill their own state).
        static FieldInfo[] FillFields(Type type)
        {
            lock (s_fillFields)
            {
                if (s_fillFields.TryGetValue(type, out FieldInfo[] r)) return r;
            }
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t.Assembly != SerializedFields.EngineAssembly && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (SerializedFields.IsSerialized(f) && !f.FieldType.IsValueType) list.Add(f);
            FieldInfo[] arr = list.ToArray();
            lock (s_fillFields) s_fillFields[type] = arr;
            return arr;
        }

        static void FillObject(object target, Type type, GameObject go, int depth)
        {
            foreach (FieldInfo f in FillFields(type))
            {
                if (f.GetValue(target) != null) continue;
                object v = Blank(f.FieldType, f.Name, go, depth);
                if (v != null) f.SetValue(target, v);
            }
        }

        static object Blank(Type ft, string name, GameObject go, int depth)
        {
            try
            {
                if (ft == typeof(string)) return "";
                if (ft.IsArray) return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
                if (SerializedFields.IsList(ft)) return Activator.CreateInstance(ft);
                if (ft.IsAbstract || ft.IsInterface || ft.ContainsGenericParameters) return null;
                // A GameObject or Component field that is still null gets a new placeholder child
                // object in this stub, while in Unity a reference left unset in the scene or
                // prefab stays null and nothing is added to the hierarchy.
                if (ft == typeof(GameObject)) return NewChild(go, name);
                if (typeof(Component).IsAssignableFrom(ft))
                {
                    GameObject child = NewChild(go, name);
                    if (ft == typeof(Transform) || ft == typeof(RectTransform))
                    {
                        if (ft == typeof(RectTransform)) child.AddComponent(typeof(RectTransform));
                        return child.m_transform;
                    }
                    return child.AddComponent(ft);
                }
                if (typeof(ScriptableObject).IsAssignableFrom(ft))
                {
                    ScriptableObject so = ScriptableObject.CreateInstance(ft);
                    so.m_name = name;
                    return so;
                }
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    return Object.CreateBlank(ft, name);
                }
                if (depth < 5 && SerializedFields.IsSerializableClass(ft)
                    && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    object inst = Activator.CreateInstance(ft, true);
                    FillObject(inst, ft, go, depth + 1);
                    return inst;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Could not fill serialized field " + name + " of type " + ft + ": " + e.Message);
            }
            return null;
        }

        internal static GameObject NewChild(GameObject parent, string name)
        {
            GameObject child = new GameObject(name, parent.m_transform is RectTransform, false);
            child.m_placeholder = true;
            child.m_transform.SetParent(parent.m_transform, false);
            return child;
        }
    }
}
