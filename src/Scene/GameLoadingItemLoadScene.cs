using System.Collections;
using NLib;

/// <summary>
/// A loading step that loads one scene and waits a frame for it to wake.
/// </summary>
public class GameLoadingItemLoadScene
{
    private eScene m_scene;

    public GameLoadingItemLoadScene(eScene scene, GameLoadSceneData data)
    {
        m_scene = scene;
    }

    public IEnumerator run()
    {
        MonoSingleton<GameSceneManager>.instance.loadScene(m_scene);
        yield return null;
    }
}
