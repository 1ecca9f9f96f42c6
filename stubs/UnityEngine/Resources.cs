// Stand-in for the Unity engine, written for this project to run headless.

namespace UnityEngine
{
    /// <summary>
    /// Assets are absent, so Load gives placeholders: for a GameObject or component, a prefab kept out
    /// of the scene, named after the last part of the path and holding the MonoBehaviour type of that
    /// name if there is one; for a TextAsset, the file Resources/&lt;path&gt;.json beside the
    /// program, or null; for other assets, a named placeholder. The same path gives the same asset.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return (T)Engine.load(path, typeof(T)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad and makes a live placeholder named
        /// sceneName holding the MonoBehaviour type of that name. Called during a frame it happens at
        /// the end of that frame; called between frames it happens at once.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.loadScene(sceneName); }
    }
}
