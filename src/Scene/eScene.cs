/// <summary>
/// The game's scenes in the order the start runs them; each loads the scene named after it
/// plus "Scene" (Play loads "PlayScene").
/// </summary>
public enum eScene
{
    Logo,
    LoadData,
    Start,
    LoadMap,
    Play,
    Aquarium,
}
