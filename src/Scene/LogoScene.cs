using NLib;
using UnityEngine;

/// <summary>
/// The logo shows for a second, then the data loading scene follows.
/// </summary>
public class LogoScene : GameScene
{
    [SerializeField] private UILogoScene m_uiLogoScene;

    public override eScene sceneType { get { return eScene.Logo; } }
    protected override UIScene uiScene { get { return m_uiLogoScene; } }

    protected override void Start()
    {
        base.Start();
        loadSceneAfter(eScene.LoadData, 1.0f);
    }
}
