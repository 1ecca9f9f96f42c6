using System.Collections;
using NLib;

/// <summary>
/// A loading step that loads one scene with its data and waits a frame for it to wake.
/// </summary>
public class GameLoadingItemLoadScene
{
    private eScene m_scene;
    private GameLoadSceneData m_data;

    public GameLoadingItemLoadScene(eScene scene, GameLoadSceneData data)
    {
        m_scene = scene;
        m_data = data;
    }

    public IEnumerator run()
    {
        MonoSingleton<GameSceneManager>.instance.loadScene(m_scene, m_data);
        yield return null;
    }
}
