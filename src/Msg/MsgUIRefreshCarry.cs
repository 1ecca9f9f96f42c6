/// <summary>
/// The fishnet (carry) changed: the HUD redraws its carry count and gauge.
/// </summary>
public class MsgUIRefreshCarry : GameMsg
{
}
