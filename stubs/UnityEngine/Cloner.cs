// Stand-in for UnityEngine (Unity's engine API): Object.Instantiate – a copy of an object, its children and
// its components. The game's components get their serialized fields (public or [SerializeField]) copied
// shallowly, as Unity copies what it serializes (arrays and lists are new ones); the engine's own components
// get all their fields copied. References to objects inside the copied hierarchy point to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";

            if (parent != null && !parent.destroyed)
            {
                copy.transform.SetParent(parent, position.HasValue ? false : worldPositionStays);
                if (!position.HasValue && worldPositionStays) { copy.transform.position = source.transform.position; copy.transform.rotation = source.transform.rotation; }
            }
            else if (!position.HasValue) { copy.transform.position = source.transform.position; copy.transform.rotation = source.transform.rotation; }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!(parent != null && parent.gameObject.isAsset))
            {
                World.SetAsset(copy, false);
                if (copy.activeInHierarchy) World.ActiveChanged(copy, true);
            }
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, true);
            copy.isBlank = source.isBlank;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            copy.transform.CopyLocal(source.transform);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.go = copy;
                copy.components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Component).Assembly;
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsLiteral) continue;
                    if (!engine && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
            if (from is Behaviour b) ((Behaviour)to).SetEnabledQuiet(b.enabled);
            to.AfterClone();
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                Array c = (Array)a.Clone();
                // Only arrays whose element type is an engine Object get their elements remapped;
                // any other array is cloned shallowly, so an array of a [Serializable] class
                // shares its element objects with the original, whereas Unity gives the copy its
                // own elements.
                if (a.Rank == 1 && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map), i);
                return c;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList c = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) c.Add(Remap(item, map));
                return c;
            }
            // Any other value is copied as a reference, so a field holding a [Serializable] class
            // instance points at the same object in the original and the copy, unlike Unity, which
            // gives the copy its own instance.
            return value;
        }

        static Object CloneAsset(Object original)
        {
            Object copy = original is Material m ? new Material(m) : original.ShallowCopy();
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
