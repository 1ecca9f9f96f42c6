using System.Collections;
using NLib;
using UnityEngine;

/// <summary>
/// A scene that shows its screen for a while, then loads the next scene.
/// </summary>
public abstract class TimedScene<T> : GameScene where T : UIScene
{
    [SerializeField] private T m_uiScene;

    protected override UIScene uiScene { get { return m_uiScene; } }
    protected abstract eScene nextScene { get; }
    protected abstract float seconds { get; }

    protected override void Start()
    {
        base.Start();
        StartCoroutine(coLoadNextScene());
    }

    private IEnumerator coLoadNextScene()
    {
        yield return new WaitForSeconds(seconds);
        MonoSingleton<GameSceneManager>.instance.loadScene(nextScene);
    }
}
