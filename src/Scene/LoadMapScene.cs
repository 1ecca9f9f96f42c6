/// <summary>
/// The map loading screen shows briefly, then the play scene follows.
/// </summary>
public class LoadMapScene : TimedScene<UILoadMapScene>
{
    public override eScene sceneType { get { return eScene.LoadMap; } }
    protected override eScene nextScene { get { return eScene.Play; } }
    protected override float seconds { get { return 0.5f; } }
}
