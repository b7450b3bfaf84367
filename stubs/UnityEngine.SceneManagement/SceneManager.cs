// Stand-in for the Unity engine's scene manager. Scenes are not written: a scene is a name. LoadSceneAsync finishes on
// the host's next frame; a Single load makes that scene the active one, an Additive load leaves the active scene as it
// is. The objects of the world are not touched by a load.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene s_active;

        static SceneManager() => EngineHost.Resetting += () => s_active = default;

        public static Scene GetActiveScene() => s_active;

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (string.IsNullOrEmpty(sceneName)) throw new ArgumentException("Scene name is empty.", nameof(sceneName));
            return new AsyncOperation(() =>
            {
                if (mode == LoadSceneMode.Single) s_active = new Scene { name = sceneName };
            });
        }
    }
}
