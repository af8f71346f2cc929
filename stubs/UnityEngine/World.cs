// Stand-in for UnityEngine (Unity's engine API): the engine's inner bookkeeping – the live scene objects,
// Awake/OnEnable/OnDisable/OnDestroy on activation changes, Destroy, and calling messages by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();

        internal static GameObject[] Snapshot() { return objects.ToArray(); }

        internal static void AwakeAndEnable(Component c)
        {
            if (!c.awoken) { c.awoken = true; Messages.Call(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed && c.go.activeInHierarchy) Messages.Call(c, "OnEnable");
        }

        // go's activeInHierarchy has just changed to nowActive: tell it and its children that follow it.
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.isAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || go.activeInHierarchy != nowActive) continue;
                if (nowActive) AwakeAndEnable(c);
                else
                {
                    if (c is Behaviour b && b.enabled && c.awoken) Messages.Call(c, "OnDisable");
                    if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        // moves a hierarchy in or out of the scene (prefab assets are outside it)
        internal static void SetAsset(GameObject go, bool asset)
        {
            go.isAsset = asset;
            if (asset) objects.Remove(go); else if (!objects.Contains(go)) objects.Add(go);
            foreach (Component c in go.components)
                if (c is MonoBehaviour mb) { if (asset) behaviours.Remove(mb); else if (!behaviours.Contains(mb)) behaviours.Add(mb); }
            foreach (Transform child in go.transform.children) SetAsset(child.gameObject, asset);
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, time));
        }

        // called at the end of each frame: destroys what is due
        internal static void ProcessDestroys()
        {
            if (pendingDestroy.Count == 0) return;
            float now = Time.time;
            List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= now + 1e-5f);
            pendingDestroy.RemoveAll(p => p.Value <= now + 1e-5f);
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses to
            // destroy a Transform and logs an error.
            if (obj is GameObject go) DestroyObject(go, true);
            else if (obj is Transform t) DestroyObject(t.gameObject, true);
            else if (obj is Component c) DestroyComponent(c, c.go != null && c.go.activeInHierarchy);
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject go, bool detach)
        {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject, false);
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform)) DestroyComponent(c, active);
            go.destroyed = true;
            go.transform.destroyed = true;
            if (detach && go.transform.parentTr != null) go.transform.parentTr.children.Remove(go.transform);
            objects.Remove(go);
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (!c.go.isAsset)
            {
                if (active && c is Behaviour b && b.enabled && c.awoken) Messages.Call(c, "OnDisable");
                if (c.awoken) Messages.Call(c, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); behaviours.Remove(mb); }
            c.go.components.Remove(c);
        }

        // Loading a scene alone: every object not kept by DontDestroyOnLoad goes.
        internal static void DestroyForSceneLoad()
        {
            foreach (GameObject go in Snapshot())
                if (!go.destroyed && go.transform.parentTr == null && !go.dontDestroyOnLoad) DestroyObject(go, true);
        }

        internal static void Reset()
        {
            foreach (GameObject go in Snapshot())
                if (!go.destroyed && go.transform.parentTr == null) DestroyObject(go, true);
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
        }
    }

    /// <summary>Finds and calls Unity's messages by name on a component's class and its base classes, any access level.</summary>
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Lookup(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                        && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        internal static bool Has(Component c, string name) { return Lookup(c.GetType(), name).Length > 0; }

        /// <summary>Calls a parameterless message; a returned IEnumerator (e.g. IEnumerator Start) runs as a coroutine.</summary>
        internal static void Call(Component c, string name)
        {
            foreach (MethodInfo m in Lookup(c.GetType(), name))
                if (m.GetParameters().Length == 0) { Run(c, m, null); return; }
        }

        /// <summary>SendMessage: a method taking the value, else one taking nothing.</summary>
        internal static bool Send(Component c, string name, object value)
        {
            MethodInfo[] ms = Lookup(c.GetType(), name);
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                { Run(c, m, new object[] { value }); return true; }
            }
            foreach (MethodInfo m in ms)
                if (m.GetParameters().Length == 0) { Run(c, m, null); return true; }
            return false;
        }

        internal static object Invoke(Component c, string name, object value, bool hasValue)
        {
            foreach (MethodInfo m in Lookup(c.GetType(), name))
            {
                int n = m.GetParameters().Length;
                if (n == (hasValue ? 1 : 0)) return Run(c, m, hasValue ? new object[] { value } : null, false);
            }
            Debug.LogError("Trying to call method " + name + " on " + c.GetType().Name + ": no such method");
            return null;
        }

        static object Run(Component c, MethodInfo m, object[] args, bool startCoroutine = true)
        {
            try
            {
                object r = m.Invoke(c, args);
                // Here any message that returns an IEnumerator runs as a coroutine, whatever its
                // name, whereas Unity accepts this for Start but reports an error for messages
                // such as Update.
                if (startCoroutine && r is IEnumerator e && c is MonoBehaviour mb) Coroutines.Start(mb, e, m.Name);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return null;
        }
    }
}
