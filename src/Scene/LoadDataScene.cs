/// <summary>
/// GameMain has loaded the tables and the save already, so this screen only shows briefly.
/// </summary>
public class LoadDataScene : TimedScene<UILoadDataScene>
{
    public override eScene sceneType { get { return eScene.LoadData; } }
    protected override eScene nextScene { get { return eScene.Start; } }
    protected override float seconds { get { return 0.5f; } }
}
