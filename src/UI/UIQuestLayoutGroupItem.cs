/*
 * initialize stores the slot, sets up the fish group in Quest mode for that same slot, and then
 * shows the quest. refresh redraws both the quest text and the fish group. refreshQuest asks the
 * user for the slot's current quest id each time, so a new quest in the slot shows after refresh
 * without another initialize.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Book row for one quest slot: the quest's full name, its fish and a completion mark.
/// </summary>
public class UIQuestLayoutGroupItem : UILayoutGroupItem
{
	[SerializeField] private Text m_textQuestName;
	[SerializeField] private UIFishLayoutGroup m_uiFishLayoutGroup;
	[SerializeField] private GameObject m_objQuestCompleteMark;

	private eQuestSlot m_eQuestSlot;

	private void Awake()
	{
		NLib.Console.assert(m_textQuestName != null);
		NLib.Console.assert(m_uiFishLayoutGroup != null);
		NLib.Console.assert(m_objQuestCompleteMark != null);
	}

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);

		UIQuestLayoutGroupItemCreateData data = createData as UIQuestLayoutGroupItemCreateData;
		// Kept so that refreshQuest can read the slot's current quest again.
		m_eQuestSlot = data._eQuestSlot;

		UIFishLayoutGroupCreateData createFishData = new UIFishLayoutGroupCreateData();
		createFishData.type = UIFishLayoutGroup.eType.Quest;
		createFishData._eQuestSlot = m_eQuestSlot;
		m_uiFishLayoutGroup.initialize(createFishData);

		refreshQuest();
	}

	public override void refresh()
	{
		base.refresh();

		refreshQuest();
		m_uiFishLayoutGroup.refresh();
	}

	private void refreshQuest()
	{
		int questId = NLib.NonMonoSingleton<User>.instance.userQuest.getQuestId(m_eQuestSlot);
		QuestRow questRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, questId);
		m_textQuestName.text = StringHelper.get(questRow.nameId);

		// Shown exactly while the user reports this slot's quest as completed.
		m_objQuestCompleteMark.SetActive(NLib.NonMonoSingleton<User>.instance.userQuest.isCompleted(m_eQuestSlot));
	}
}
