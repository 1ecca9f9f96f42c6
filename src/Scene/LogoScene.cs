/// <summary>
/// The logo shows for a second, then the data loading scene follows.
/// </summary>
public class LogoScene : TimedScene<UILogoScene>
{
    public override eScene sceneType { get { return eScene.Logo; } }
    protected override eScene nextScene { get { return eScene.LoadData; } }
    protected override float seconds { get { return 1.0f; } }
}
