/// <summary>
/// tableId selects the OptionItem table row.
/// </summary>
public class UIOptionItemLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public int tableId;
}
