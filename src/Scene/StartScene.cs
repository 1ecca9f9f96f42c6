using NLib;
using UnityEngine;

/// <summary>
/// The title screen shows for a second, then the map is loaded.
/// </summary>
public class StartScene : GameScene
{
    [SerializeField] private UIStartScene m_uiStartScene;

    public override eScene sceneType { get { return eScene.Start; } }
    protected override UIScene uiScene { get { return m_uiStartScene; } }

    protected override void Start()
    {
        base.Start();
        loadSceneAfter(eScene.LoadMap, 1.0f);
    }
}
