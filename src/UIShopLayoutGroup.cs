/*
 * Fills the shop list from the Shop table. Each active row becomes one item, added in the order
 * the table's enumerator yields the rows, and its prefab is chosen by the row's prefabIndex.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIShopLayoutGroup : UILayoutGroup
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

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
		var enumerator = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<ShopTable>(eTable.Shop).getEnumerator();
		while (enumerator.MoveNext())
		{
			ShopRow row = enumerator.Current.Value as ShopRow;
			// Rows with active set to false are skipped and get no item.
			if (row.active == false)
			{
				continue;
			}
			UIShopLayoutGroupItemCreateData createData = new UIShopLayoutGroupItemCreateData();
			createData.tableId = row.id;
			// prefabIndex selects the item prefab, while tableId lets the item load its own
			// ShopRow in initialize.
			createData.itemPrefabIndex = row.prefabIndex;
			addItem<UIShopLayoutGroupItem>(createData);
		}
	}

	#endregion Private
}
