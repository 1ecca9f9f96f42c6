using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

/**
 * @class	UIUpgradeLayoutGroup
 *
 * @brief	A user interface upgrade layout group.
 */

public class UIUpgradeLayoutGroup : UILayoutGroup
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Member Variables

	#endregion Member Variables

	#region Unity

	#endregion Unity

	#region Public

	/**
	 * @fn	public override void initialize(UILayoutGroupCreateData createData)
	 *
	 * @brief	Initializes this object.
	 *
	 * @param	createData	Information describing the create.
	 */

	public override void initialize(UILayoutGroupCreateData createData)
	{
		base.initialize(createData);
		// One upgrade row per eUpgradeType value, in enum order.
		foreach(var eUpgradeType in System.Enum.GetValues(typeof(UIUpgradeLayoutGroupItem.eUpgradeType)))
		{
			UIUpgradeLayoutGroupItemCreateData itemCreateData = new UIUpgradeLayoutGroupItemCreateData();
			itemCreateData.type = (UIUpgradeLayoutGroupItem.eUpgradeType)eUpgradeType;
			addItem<UIUpgradeLayoutGroupItem>(itemCreateData);
		}
	}

	#endregion Public

	#region Protected

	#endregion Protected
}
