/// <summary>
/// Base of every message sent through GameMsgManager to the current scene.
/// </summary>
public abstract class GameMsg
{
}
