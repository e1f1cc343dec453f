// Stand-in for the Unity engine (UnityEngine assembly): what Instantiate does. The object tree is
// copied with each component's serialized fields (public or [SerializeField], and auto-property
// backing fields), references to objects inside the copied tree pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return CloneAsset(original);

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance);
            Engine.buildingAsset++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
                    if (pair.Key is Component c && !(c is Transform))
                    {
                        CopyFields(c, pair.Value, map, 0);
                        if (c is ICloneHook hook) hook.CopyTo((Object)pair.Value);
                    }
            }
            finally
            {
                Engine.buildingAsset--;
            }
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent == null || worldSpace)
            {
                // The copy keeps the original's place in the world (at the root, or under parent).
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
                if (parent == null) t.localScale = source.transform.lossyScale;
            }
            Engine.MakeSceneObject(copy);
            Engine.Refresh(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name, false);
            map[src] = go;
            go.activeSelfValue = src.activeSelfValue;
            go.layer = src.layer;
            go.tag = src.tag;
            go.hideFlags = src.hideFlags;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
                if (c is Behaviour b) ((Behaviour)nc).enabled = b.enabled;
            }
            Transform st = src.transform, nt = go.transform;
            nt.localPosition = st.localPosition;
            nt.localRotation = st.localRotation;
            nt.localScale = st.localScale;
            foreach (Transform child in st.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentTransform = nt;
                nt.children.Add(cc.transform);
            }
            return go;
        }

        static Object CloneAsset(Object original)
        {
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceComparer.Instance) { { original, copy } };
            CopyFields(original, copy, map, 0);
            copy.name = original.name + "(Clone)";
            if (original is ICloneHook hook) hook.CopyTo(copy);
            return copy;
        }

        /// <summary>The fields the engine's serializer keeps for a type: of the engine's own types all
        /// of them, of scripts the public and [SerializeField] ones (and auto-property backing fields).</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    bool backing = f.Name.StartsWith("<", StringComparison.Ordinal);
                    if (engineType || f.IsPublic || backing || f.IsDefined(typeof(SerializeField), true)) yield return f;
                }
            }
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object value = f.GetValue(src);
                f.SetValue(dst, CopyValue(value, f.FieldType, map, depth));
            }
        }

        static object CopyValue(object value, Type declared, Dictionary<object, object> map, int depth)
        {
            if (value == null) return null;
            Type type = value.GetType();
            // Delegates are handed to the clone as they are; Unity never serializes delegate
            // fields, so its clone keeps the value its constructor gave them.
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            if (value is Object o)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (type.IsValueType) return value;
            // Past this depth a value is shared with the clone, not copied; Unity copies
            // serialized classes down to a depth limit of 10.
            if (depth > 7) return value;
            if (value is Array array)
            {
                Type et = type.GetElementType();
                Array copy = Array.CreateInstance(et, array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), et, map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type et = type.GetGenericArguments()[0];
                foreach (object item in (IList)value) list.Add(CopyValue(item, et, map, depth + 1));
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null && !(value is IEnumerable))
            {
                object copy = Activator.CreateInstance(type);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            // Any other reference, such as a Dictionary, is shared with the clone here; Unity does
            // not serialize such types, so its clone keeps what its constructor gave.
            return value;
        }

        sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }

            public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
        }
    }

    /// <summary>An engine asset whose copy needs more than its fields (a Material's properties).</summary>
    internal interface ICloneHook
    {
        void CopyTo(Object copy);
    }
}
