using NLib;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by eScene and knows the current scene component, which registers itself when its
/// scene object wakes.
/// </summary>
public class GameSceneManager : MonoSingleton<GameSceneManager>
{
    private GameScene m_currentScene;

    /// <summary>
    /// The registered scene, or null once it has been destroyed.
    /// </summary>
    public GameScene currentScene { get { return m_currentScene != null ? m_currentScene : null; } }

    public void loadScene(eScene scene)
    {
        SceneManager.LoadScene(scene.ToString() + "Scene");
    }

    public void register(GameScene scene)
    {
        m_currentScene = scene;
    }

    public bool tryGetCurrentScene<T>(eScene scene, out T result) where T : GameScene
    {
        GameScene current = currentScene;
        if (current != null && current.sceneType == scene)
        {
            result = current as T;
            return result != null;
        }
        result = null;
        return false;
    }

    public T getCurrentScene<T>() where T : GameScene
    {
        return currentScene as T;
    }

    public T getCurrentUI<T>() where T : UIScene
    {
        GameScene current = currentScene;
        return current != null ? current.getUI<T>() : null;
    }
}
