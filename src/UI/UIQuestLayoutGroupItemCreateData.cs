/// <summary>
/// The quest slot the row shows.
/// </summary>
public class UIQuestLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	public eQuestSlot _eQuestSlot;
}
