// Stand-in for UltimatePooling (namespace UltimatePooling): one PoolGroup per prefab keeps the
// instances made from it. spawn reuses a despawned instance (or instantiates a new one), places it
// as the prefab is placed (under the given parent if any), activates it and sends OnSpawned(group)
// to the behaviours of its hierarchy that have started (one that has not sets itself up in its Start);
// despawn deactivates the instance and keeps it under the pool's root object for reuse. An object that
// did not come from the pool is destroyed on despawn.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace UltimatePooling
{
    public class PoolGroup
    {
        internal readonly List<GameObject> spawned = new List<GameObject>();
        internal readonly List<GameObject> despawned = new List<GameObject>();
    }

    public static class UltimatePool
    {
        private static readonly Dictionary<GameObject, PoolGroup> groups =
            new Dictionary<GameObject, PoolGroup>(ReferenceEqualityComparer.Instance);
        private static readonly Dictionary<GameObject, PoolGroup> owners =
            new Dictionary<GameObject, PoolGroup>(ReferenceEqualityComparer.Instance);
        private static GameObject root;

        public static GameObject spawn(GameObject prefab)
        {
            return spawn(prefab, null, false);
        }

        public static GameObject spawn(GameObject prefab, Transform parent)
        {
            return spawn(prefab, parent, false);
        }

        /// <summary>Always makes a new instance, even when a despawned one could be reused.</summary>
        public static GameObject mustSpawn(GameObject prefab)
        {
            return spawn(prefab, null, true);
        }

        public static void despawn(GameObject instance)
        {
            despawn(instance, 1);
        }

        // The game passes a despawn type of 1 to 3; every type returns the instance to its pool
        // here.
        public static void despawn(GameObject instance, int despawnType)
        {
            if (instance == null)
            {
                return;
            }
            PoolGroup group;
            if (!owners.TryGetValue(instance, out group))
            {
                Object.Destroy(instance);
                return;
            }
            if (group.despawned.Contains(instance))
            {
                return;
            }
            group.spawned.Remove(instance);
            group.despawned.Add(instance);
            instance.SetActive(false);
            instance.transform.SetParent(getRoot().transform, false);
        }

        private static GameObject spawn(GameObject prefab, Transform parent, bool isNew)
        {
            if (prefab == null)
            {
                Debug.LogError("UltimatePool: spawn of a missing prefab");
                return null;
            }
            PoolGroup group = getGroup(prefab);
            GameObject instance = null;
            forgetDestroyed(group);
            if (!isNew && group.despawned.Count > 0)
            {
                instance = group.despawned[0];
                group.despawned.RemoveAt(0);
            }
            if (instance == null)
            {
                instance = Object.Instantiate(prefab);
                owners[instance] = group;
            }
            group.spawned.Add(instance);

            Transform t = instance.transform;
            Transform p = prefab.transform;
            if (parent != null)
            {
                t.SetParent(parent, false);
                t.localPosition = p.localPosition;
                t.localRotation = p.localRotation;
            }
            else
            {
                t.SetParent(null, false);
                t.position = p.position;
                t.rotation = p.rotation;
            }
            t.localScale = p.localScale;
            instance.SetActive(true);

            sendSpawned(instance, group);
            return instance;
        }

        private static PoolGroup getGroup(GameObject prefab)
        {
            PoolGroup group;
            if (!groups.TryGetValue(prefab, out group))
            {
                // Groups whose prefab is gone (e.g. after a scene change) are dropped.
                List<GameObject> dead = new List<GameObject>();
                foreach (KeyValuePair<GameObject, PoolGroup> kv in groups)
                {
                    if (kv.Key == null)
                    {
                        dead.Add(kv.Key);
                    }
                }
                foreach (GameObject key in dead)
                {
                    foreach (GameObject go in groups[key].spawned) owners.Remove(go);
                    foreach (GameObject go in groups[key].despawned) owners.Remove(go);
                    groups.Remove(key);
                }
                group = new PoolGroup();
                groups[prefab] = group;
            }
            return group;
        }

        // Instances destroyed by the game (or with their scene) leave the pool.
        private static void forgetDestroyed(PoolGroup group)
        {
            foreach (List<GameObject> list in new[] { group.spawned, group.despawned })
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i] == null)
                    {
                        owners.Remove(list[i]);
                        list.RemoveAt(i);
                    }
                }
            }
        }

        private static GameObject getRoot()
        {
            if (root == null)
            {
                root = new GameObject("UltimatePool");
            }
            return root;
        }

        private static void sendSpawned(GameObject instance, PoolGroup group)
        {
            object[] args = { group };
            foreach (MonoBehaviour mb in instance.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!mb.started) continue;
                for (System.Type type = mb.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    MethodInfo m = type.GetMethod("OnSpawned",
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, new[] { typeof(PoolGroup) }, null);
                    if (m != null)
                    {
                        try
                        {
                            m.Invoke(mb, args);
                        }
                        catch (TargetInvocationException e)
                        {
                            // as Unity's messages: the receiver's exception is logged, and the spawn goes on
                            Debug.LogException(e.InnerException);
                        }
                        break;
                    }
                }
            }
        }
    }
}
