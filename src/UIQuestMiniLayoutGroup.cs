/*
 * Builds the compact quest list in the same way as the full quest group: initialize adds one
 * UIQuestMiniLayoutGroupItem per eQuestSlot value, but it leaves out the Hard slot.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIQuestMiniLayoutGroup : UILayoutGroup
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Member Variables

	#endregion Member Variables

	#region Unity

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);

		addItems();
	}

	#endregion Public

	#region Private

	private void addItems()
	{
		foreach (var eSlot in System.Enum.GetValues(typeof(eQuestSlot)))
		{
			// Hard is skipped, so this list holds one item fewer than the number of eQuestSlot
			// values.
			if ((eQuestSlot)eSlot == eQuestSlot.Hard)
			{
				continue;
			}

			UIQuestMiniLayoutGroupItemCreateData createData = new UIQuestMiniLayoutGroupItemCreateData();
			createData._eQuestSlot = (eQuestSlot)eSlot;
			addItem<UIQuestMiniLayoutGroupItem>(createData);
		}
	}

	#endregion Private
}
