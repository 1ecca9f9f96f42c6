/// <summary>
/// The hooked fish is done with: put a new fish in the sea.
/// </summary>
public class MsgRespawnHangedFish : GameMsg
{
}
