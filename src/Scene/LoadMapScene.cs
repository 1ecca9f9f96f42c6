using NLib;
using UnityEngine;

/// <summary>
/// The map loading screen shows briefly, then the play scene follows.
/// </summary>
public class LoadMapScene : GameScene
{
    [SerializeField] private UILoadMapScene m_uiLoadMapScene;

    public override eScene sceneType { get { return eScene.LoadMap; } }
    protected override UIScene uiScene { get { return m_uiLoadMapScene; } }

    protected override void Start()
    {
        base.Start();
        loadSceneAfter(eScene.Play, 0.5f);
    }
}
