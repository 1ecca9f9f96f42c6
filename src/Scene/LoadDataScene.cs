using NLib;
using UnityEngine;

/// <summary>
/// The tables and the save are loaded by GameMain before the first scene, so this scene only shows its screen briefly.
/// </summary>
public class LoadDataScene : GameScene
{
    [SerializeField] private UILoadDataScene m_uiLoadDataScene;

    public override eScene sceneType { get { return eScene.LoadData; } }
    protected override UIScene uiScene { get { return m_uiLoadDataScene; } }

    protected override void Start()
    {
        base.Start();
        loadSceneAfter(eScene.Start, 0.5f);
    }
}
