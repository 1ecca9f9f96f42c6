/// <summary>
/// fishTableId is the fish whose size the tip lists.
/// </summary>
public class UIBaitTipWindowCreateData : UIGameWindowCreateData
{
    public int fishTableId;
}
