// Stand-in for the Unity engine's Instantiate: a deep copy of the object tree with its components and their serialized
// values, references inside the copied tree pointing at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.StandIn
{
    public static class Cloner
    {
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Any other object is copied field by field with MemberwiseClone, so a list or array it
        /// holds is shared with the original. Unity's Instantiate gives the copy its own serialized
        /// data.
        /// </summary>
        public static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneTree(go, parent, worldPositionStays);
            if (original is Component c)
            {
                GameObject copy = CloneTree(c.gameObject, parent, worldPositionStays, c.gameObject);
                return copy.components[c.gameObject.components.IndexOf(c)];
            }
            var asset = (Object)memberwise.Invoke(original, null);
            asset.ResetIdentity();
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CloneTree(GameObject original, Transform parent, bool worldPositionStays, GameObject root = null)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CopyObject(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Value is Component comp) Remap(comp, map);
            // hold the copy inactive while it is placed, then wake it as Unity does
            bool active = copy.activeSelfFlag;
            copy.activeSelfFlag = false;
            copy.transform.SetParent(parent, worldPositionStays);
            if (!worldPositionStays) { copy.transform.localPosition = original.transform.localPosition; copy.transform.localRotation = original.transform.localRotation; copy.transform.localScale = original.transform.localScale; }
            copy.activeSelfFlag = active;
            if (copy.activeInHierarchy) Player.ActiveChanged(copy, true);
            return copy;
        }

        static GameObject CopyObject(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.activeSelfFlag = src.activeSelfFlag;
            Player.Register(go);
            map[src] = go;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                var cc = CopyComponent(c);
                cc.ResetIdentity();
                cc.gameObjectRef = go;
                if (cc is MonoBehaviour mb) mb.ResetLife();
                if (cc is Transform t)
                {
                    t.parentRef = null;
                    t.children = new List<Transform>();
                    go.transformRef = t;
                }
                go.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children.ToArray())
            {
                GameObject cg = CopyObject(child.gameObject, map);
                cg.transform.parentRef = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        // the engine's own components are copied whole; a script is made anew, as the engine makes it (its constructor
        // and initialisers run), and takes the fields that the engine serializes
        static Component CopyComponent(Component c)
        {
            Type type = c.GetType();
            if (type.Assembly == typeof(Component).Assembly) return (Component)memberwise.Invoke(c, null);
            var cc = (Component)Activator.CreateInstance(type, true);
            for (Type t = type; t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == typeof(Component).Assembly || Serialized(f)) f.SetValue(cc, f.GetValue(c));
            return cc;
        }

        /// <summary>A field that the engine serializes: an inspector value, which a prefab's copy takes and a scene holds.</summary>
        public static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return false;
            return !typeof(Delegate).IsAssignableFrom(f.FieldType) && (!f.FieldType.IsGenericType || f.FieldType.GetGenericTypeDefinition() == typeof(List<>));
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(Transform) || t == typeof(MonoBehaviour) || t == typeof(Behaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !f.FieldType.IsGenericType) continue;
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    object nv = Copy(v, map);
                    if (!ReferenceEquals(nv, v)) f.SetValue(c, nv);
                }
            }
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : v;
            // A UnityEvent field gets a new, empty event here, which drops its listeners,
            // including the persistent ones set in the inspector. Unity's Instantiate carries
            // persistent listeners over to the clone.
            if (v is UnityEventBase) return Activator.CreateInstance(v.GetType());
            if (v is Array a && !a.GetType().GetElementType().IsPrimitive)
            {
                var na = (Array)a.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Copy(na.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) nl.Add(e == null ? null : Copy(e, map));
                return nl;
            }
            if (v is IDictionary dict && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                // a copy has its own table (an animator's parameters), its values remapped as a list's are
                var nd = (IDictionary)Activator.CreateInstance(v.GetType());
                foreach (DictionaryEntry e in dict) nd[e.Key] = e.Value == null ? null : Copy(e.Value, map);
                return nd;
            }
            if (v is Array pa) return pa.Clone();
            return v;
        }
    }
}
