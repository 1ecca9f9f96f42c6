using System.Collections;
using System.Collections.Generic;
using NLib;

/// <summary>
/// Runs loading steps one after another on GameSceneManager, which is kept across scenes, so
/// the steps go on while the scene that started them is destroyed.
/// </summary>
public class GameSceneLoadingContainer
{
    private List<GameLoadingItemLoadScene> m_items = new List<GameLoadingItemLoadScene>();

    public void add(GameLoadingItemLoadScene item)
    {
        m_items.Add(item);
    }

    public void start()
    {
        MonoSingleton<GameSceneManager>.instance.StartCoroutine(coRun());
    }

    private IEnumerator coRun()
    {
        // The frame that queued the load ends first, so a message being handled finishes.
        yield return null;
        for (int i = 0; i < m_items.Count; ++i)
        {
            yield return m_items[i].run();
        }
    }
}
