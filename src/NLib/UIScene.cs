namespace NLib
{
    /// <summary>
    /// The UI root of a scene: a panel that the scene initializes once its data is ready.
    /// </summary>
    public class UIScene : UIPanel
    {
    }
}
