/*
 * Builds the full quest list as soon as the group is initialized, with one UIQuestLayoutGroupItem
 * for every eQuestSlot value.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIQuestLayoutGroup : UILayoutGroup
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

		// Items are added only here, after the base setup has run.
		addItems();
	}

	#endregion Public

	#region Private

	private void addItems()
	{
		// Enum.GetValues returns the values sorted by number, so the item order follows the
		// numeric slot order; each item receives only its slot.
		foreach (var eSlot in System.Enum.GetValues(typeof(eQuestSlot)))
		{
			UIQuestLayoutGroupItemCreateData createData = new UIQuestLayoutGroupItemCreateData();
			createData._eQuestSlot = (eQuestSlot)eSlot;
			addItem<UIQuestLayoutGroupItem>(createData);
		}
	}
#endregion Private
}
