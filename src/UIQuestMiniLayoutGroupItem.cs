/*
 * Shows one quest slot in compact form: the name of the slot's current quest, a pending or
 * completed mark, and a nested fish list for that slot. initialize stores the slot, sets up the
 * nested UIFishLayoutGroup in Quest mode with the same slot, and then draws the name and marks.
 * refresh redraws these and also refreshes the fish list. Clicking opens the book window only
 * while the play scene is current and fishing is idle.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIQuestMiniLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	/// <summary>
	/// Slot the item will display; it is read once in initialize.
	/// </summary>
	public eQuestSlot _eQuestSlot;
}

public class UIQuestMiniLayoutGroupItem : UILayoutGroupItem
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Inspector Variables

	[SerializeField] private Text m_textQuestName;
	[SerializeField] private UIFishLayoutGroup m_uiFishLayoutGroup;
	[SerializeField] private GameObject m_objQuestMark;
	[SerializeField] private GameObject m_objQuestCompleteMark;

	#endregion Inspector Variables

	#region Member Variables

	/// <summary>
	/// Fixed at initialize, but the quest in this slot is read again from User on every refresh, so
	/// a new quest shows after the next refresh.
	/// </summary>
	private eQuestSlot m_eQuestSlot;

	#endregion Member Variables

	#region Unity

	private void Awake()
	{
		NLib.Console.assert(m_textQuestName != null);
		NLib.Console.assert(m_uiFishLayoutGroup != null);
		NLib.Console.assert(m_objQuestMark != null);
		NLib.Console.assert(m_objQuestCompleteMark != null);
	}

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);

		UIQuestMiniLayoutGroupItemCreateData data = createData as UIQuestMiniLayoutGroupItemCreateData;
		m_eQuestSlot = data._eQuestSlot;

		UIFishLayoutGroupCreateData createFishData = new UIFishLayoutGroupCreateData();
		createFishData.type = UIFishLayoutGroup.eType.Quest;
		createFishData._eQuestSlot = data._eQuestSlot;
		// The fish group is initialized once, here; after that refresh only refreshes it.
		m_uiFishLayoutGroup.initialize(createFishData);

		refreshByData(m_eQuestSlot);
	}

	public override void refresh()
	{
		base.refresh();

		refreshByData(m_eQuestSlot);
		m_uiFishLayoutGroup.refresh();
	}

	#endregion Public

	#region Private

	private void refreshByData(eQuestSlot eSlot)
	{
		// Exactly one of the two marks is active at a time.
		if (NLib.NonMonoSingleton<User>.instance.userQuest.isCompleted(eSlot))
		{
			m_objQuestMark.SetActive(false);
			m_objQuestCompleteMark.SetActive(true);
		}
		else
		{
			m_objQuestMark.SetActive(true);
			m_objQuestCompleteMark.SetActive(false);
		}

		int questId = NLib.NonMonoSingleton<User>.instance.userQuest.getQuestId(eSlot);
		QuestRow questRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, questId);
		string questName = StringHelper.get(questRow.nameId);
		// Names longer than 22 characters are cut to the first 21 plus "...", so a 30-character
		// name shows as 24 characters; a name of exactly 22 characters is shown whole.
		if(22 < questName.Length)
		{
			m_textQuestName.text = string.Format("{0}{1}", questName.Substring(0, 21), "...");
		}
		else
		{
			m_textQuestName.text = questName;
		}
	}

	#endregion Private

	#region Virtual Public

	public override void onClick()
	{
		PlayScene playScene;
		// Does nothing outside the play scene, or while fishing is in any state other than Idle.
		if(NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
		{
			if(playScene.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle)
			{
				NLib.MonoSingleton<GameUIManager>.instance.openBookWindow(new UIBookWindowCreateData());
			}
		}
	}

	#endregion Virtaul Public
}
