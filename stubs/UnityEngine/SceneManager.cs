// Stand-in for UnityEngine.SceneManagement (Unity's scene loading): there are no scene files; loading and
// unloading raise events which the host handles by building the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();
        static string active;

        /// <summary>Stand-in only: a scene is to be loaded (after Single mode has destroyed the old objects).</summary>
        public static event Action<string, LoadSceneMode> onLoadScene;
        /// <summary>Stand-in only: a scene is to be unloaded.</summary>
        public static event Action<string> onUnloadScene;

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
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            loaded.Remove(sceneName);
            if (active == sceneName) active = loaded.Count > 0 ? loaded[0] : null;
            onUnloadScene?.Invoke(sceneName);
            return new AsyncOperation();
        }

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
