/// <summary>
/// tableId is the caught fish's row.
/// </summary>
public class UISuccessWindowCreateData : UIGameWindowCreateData
{
    public int tableId;
}
