/*
 * Shows the catalog: a collected/maximum counter and one fish item for every active fish row,
 * grouped by size. Items are added in the enumeration order of the table's size-to-list
 * dictionary, then in each list's own order.
 */
using System.Collections.Generic;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UICatalogLayoutGroup : UILayoutGroup
{
  [SerializeField]
  private Text m_textCatalogCount = null;

  void Awake()
  {
    Console.assert(m_textCatalogCount != null);
  }

  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    // Counter text is the collected count over the maximum, for example 12/40.
    m_textCatalogCount.text = string.Format("{0}/{1}", NonMonoSingleton<User>.instance.userCatalog.count, NonMonoSingleton<User>.instance.userCatalog.maxCount);

    addItems();
  }

  private void addItems()
  {
    Dictionary<eSizeType, List<FishRow>>.Enumerator enumerator = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish).getSortFishSizeListsEnumerator();

    while (enumerator.MoveNext())
    {
      List<FishRow> list = enumerator.Current.Value;
      for (int i = 0; i < list.Count; ++i)
      {
        if (!list[i].active)
        {
          continue;
        }
        else
        {
          UIFishLayoutGroupItemCreateData createData = new UIFishLayoutGroupItemCreateData();
          createData.tableId = list[i].id;
          createData.itemType = UIFishLayoutGroupItem.ItemType.None;

          addItem<UIFishLayoutGroupItem>(createData);
        }
      }
    }
  }
}
