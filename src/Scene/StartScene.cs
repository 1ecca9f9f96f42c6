/// <summary>
/// The title screen shows for a second, then the map is loaded.
/// </summary>
public class StartScene : TimedScene<UIStartScene>
{
    public override eScene sceneType { get { return eScene.Start; } }
    protected override eScene nextScene { get { return eScene.LoadMap; } }
    protected override float seconds { get { return 1.0f; } }
}
