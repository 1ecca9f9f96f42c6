/// <summary>
/// mapTableId selects the Map table row.
/// </summary>
public class UIMapMiniLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
  public int mapTableId;
}
