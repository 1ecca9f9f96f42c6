/// <summary>
/// Play the effect of the hooked fish disappearing.
/// </summary>
public class MsgPopDisappearEffect : GameMsg
{
}
