/// <summary>
/// What a scene loaded through GameSceneLoadingContainer is told: the scene it came from.
/// </summary>
public class GameLoadSceneData
{
    public eScene fromScene;
}
