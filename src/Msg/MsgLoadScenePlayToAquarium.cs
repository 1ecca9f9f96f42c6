/// <summary>
/// Leave the play scene for the aquarium scene.
/// </summary>
public class MsgLoadScenePlayToAquarium : GameMsg
{
}
