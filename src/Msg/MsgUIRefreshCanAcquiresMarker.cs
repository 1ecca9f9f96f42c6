/// <summary>
/// Something became affordable or was bought: the HUD redraws its can-acquire markers.
/// </summary>
public class MsgUIRefreshCanAcquiresMarker : GameMsg
{
}
