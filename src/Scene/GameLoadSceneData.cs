/// <summary>
/// Data for a scene loaded through GameSceneLoadingContainer; no scene reads any yet.
/// </summary>
public class GameLoadSceneData
{
}
