/*
 * Fills a list with the active fish of one size type, each shown with its icon forced visible and
 * clicks turned off. The size comes from the create data passed to initialize.
 */
using System.Collections.Generic;
using UnityEngine;
using NLib;

public class UIBaitTipLayoutGroupCreateData : UILayoutGroupCreateData
{
  public eSizeType sizeType;
}

public class UIBaitTipLayoutGroup : UILayoutGroup
{
  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    UIBaitTipLayoutGroupCreateData uiCreateData = createData as UIBaitTipLayoutGroupCreateData;

    addItems(uiCreateData.sizeType);
  }

  private void addItems(eSizeType sizeType)
  {
    List<FishRow> rows = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish).getRowsBySizeType(sizeType);

    for(int i = 0; i < rows.Count; ++i)
    {
      // Inactive table rows are left out of the list.
      if(!rows[i].active)
      {
        continue;
      }
      else
      {
        UIFishLayoutGroupItemCreateData createData = new UIFishLayoutGroupItemCreateData();
        createData.tableId = rows[i].id;
        createData.itemType = UIFishLayoutGroupItem.ItemType.None;
        createData.forceActiveIcon = true;

        UIFishLayoutGroupItem item = addItem<UIFishLayoutGroupItem>(createData);
        item.canClick = false;
      }
    }
  }
}
