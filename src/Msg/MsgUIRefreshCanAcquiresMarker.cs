/// <summary>
/// Something became affordable or was bought, or the aquarium's timer ended: the HUD redraws its
/// markers.
/// </summary>
public class MsgUIRefreshCanAcquiresMarker : GameMsg
{
}
