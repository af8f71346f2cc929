// Stand-in for UnityEngine (Unity's engine API): Resources. Text assets are read from the Resources folder
// copied beside the program; art and prefabs are blank placeholders named after their path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".json", ".txt", ".bytes" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>Stand-in only: lets the host give a blank prefab what the missing prefab file holds.</summary>
        public static Action<string, GameObject> onNewPrefab;

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>A TextAsset from Resources/path(.json|.txt|.bytes); a GameObject as a blank prefab;
        /// Sprite, Material, AudioClip, Texture2D ... as blank assets named after the path. The same
        /// path and type give the same object again, as in Unity.</summary>
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            string key = type.FullName + ":" + path;
            if (loaded.TryGetValue(key, out Object obj) && obj != null) return obj;
            obj = Create(path, type);
            if (obj != null) loaded[key] = obj;
            return obj;
        }

        static Object Create(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = FindText(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                GameObject prefab = new GameObject(name, true);
                prefab.isBlank = true;
                if (onNewPrefab != null) onNewPrefab(path, prefab);
                return prefab;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = (GameObject)Load(path, typeof(GameObject));
                return prefab.GetComponent(type);
            }
            if (type == typeof(Sprite)) return new Sprite { name = name, texture = new Texture2D(1, 1) { name = name }, rect = new Rect(0, 0, 1, 1) };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(1, 1) { name = name };
            if (type == typeof(Material)) return new Material { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            Object asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        static string FindText(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (string ext in textExtensions)
            {
                string file = Path.Combine(dir, path + ext);
                if (File.Exists(file)) return file;
            }
            return null;
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        internal static void Clear() { loaded.Clear(); }
    }
}
