using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

/**
 * @class	UIUpgradeLayoutGroupItemCreateData
 *
 * @brief	A user interface upgrade layout group item create data.
 */

public class UIUpgradeLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	/// <summary>
	/// Selects which upgrade the row shows; set from the enum loop in UIUpgradeLayoutGroup.
	/// </summary>
	public UIUpgradeLayoutGroupItem.eUpgradeType type;
}
