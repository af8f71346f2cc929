// Stand-in for UnityEngine.SceneManagement (Unity's scene loading): there are no scene files; loading and
// unloading raise events which the host handles by building the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;
        public string name { get { return sceneName; } }
        public bool isLoaded { get { return sceneName != null && SceneManager.loaded.Contains(sceneName); } }
        public bool IsValid() { return sceneName != null; }
        public int buildIndex { get { return -1; } }
        public string path { get { return sceneName == null ? "" : "Assets/Scenes/" + sceneName + ".unity"; } }
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in World.Snapshot()) if (go.transform.parent == null) roots.Add(go);
            return roots.ToArray();
        }
        public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
        public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
        public override bool Equals(object o) { return o is Scene s && s.sceneName == sceneName; }
        public override int GetHashCode() { return sceneName == null ? 0 : sceneName.GetHashCode(); }
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();
        static string active;

        /// <summary>Stand-in only: a scene is to be loaded (after Single mode has destroyed the old objects).</summary>
        public static event Action<string, LoadSceneMode> onLoadScene;
        /// <summary>Stand-in only: a scene is to be unloaded.</summary>
        public static event Action<string> onUnloadScene;

        public static int sceneCount { get { return loaded.Count; } }
        public static Scene GetActiveScene() { return new Scene { sceneName = active ?? "" }; }
        public static Scene GetSceneByName(string name) { return new Scene { sceneName = loaded.Contains(name) ? name : null }; }
        public static Scene GetSceneAt(int index) { return new Scene { sceneName = loaded[index] }; }
        public static bool SetActiveScene(Scene scene) { if (!scene.isLoaded) return false; active = scene.name; return true; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                World.DestroyForSceneLoad();
                loaded.Clear();
                active = sceneName;
                Time.levelLoadTime = Time.timeAsDouble;
            }
            if (!loaded.Contains(sceneName)) loaded.Add(sceneName);
            if (active == null) active = sceneName;
            onLoadScene?.Invoke(sceneName, mode);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { LoadScene(sceneName, mode); return new AsyncOperation(); }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            loaded.Remove(sceneName);
            if (active == sceneName) active = loaded.Count > 0 ? loaded[0] : null;
            onUnloadScene?.Invoke(sceneName);
            return new AsyncOperation();
        }
        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene.name); }

        internal static void Reset()
        {
            loaded.Clear();
            active = null;
        }
    }
}

namespace UnityEngine.UI
{
    // uGUI: the game names the namespace in `using` lines only; nothing in it is used.
    internal static class UiNamespace { }
}
