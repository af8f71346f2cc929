// Stand-in for UnityEngine.SceneManagement (Unity's scene loading): there are no scene files; loading and
// unloading raise events which the host handles by building the scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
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
            }
            onLoadScene?.Invoke(sceneName, mode);
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            onUnloadScene?.Invoke(sceneName);
            return new AsyncOperation();
        }

        internal static void Reset()
        {
        }
    }
}

namespace UnityEngine.UI
{
    // uGUI: the game names the namespace in `using` lines only; nothing in it is used.
    internal static class UiNamespace { }
}
