/*
 * Builds a fish list in one of two modes chosen by the create data. Carry mode adds one item per
 * fish in the user's net. Quest mode adds one item per fish id of the quest in the given slot.
 * refresh redraws only in Quest mode, feeding the quest's current fish ids into the existing items
 * by position.
 */
using System.Collections.Generic;
using NLib;
using UnityEngine;

public class UIFishLayoutGroupCreateData : UILayoutGroupCreateData
{
  public UIFishLayoutGroup.eType type;
  public eQuestSlot _eQuestSlot;
}

public class UIFishLayoutGroup : UILayoutGroup
{
  public enum eType
  {
    Carry = 0,
    Quest,
  }

  /// <summary>
  /// The mode is fixed at initialize and read again by refresh.
  /// </summary>
  private eType m_eGroupType = eType.Carry;
  private eQuestSlot m_eQuestSlot;

  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    UIFishLayoutGroupCreateData uiCreateData = createData as UIFishLayoutGroupCreateData;

    m_eGroupType = uiCreateData.type;

    if(m_eGroupType == eType.Carry)
    {
      int count = 0;
      List<UserCarry.CarryItem>.Enumerator enumerator = NonMonoSingleton<User>.instance.userCarry.getEnumerator();

      while(enumerator.MoveNext())
      {
        UIFishLayoutGroupItemCreateData itemCreateData = new UIFishLayoutGroupItemCreateData();
        itemCreateData.tableId = enumerator.Current.fishTableId;
        itemCreateData.carryItem = enumerator.Current;
        itemCreateData.itemType = UIFishLayoutGroupItem.ItemType.Fishnet;
        var item = addItem<UIFishLayoutGroupItem>(itemCreateData);
        // Only the first net item is tagged, since count goes to 1 and is never reset.
        if (count == 0)
        {
          item.tag = "TutorialFishnet2";
          count++;
        }
      }
    }
    else if(m_eGroupType == eType.Quest) 
    {
      m_eQuestSlot = uiCreateData._eQuestSlot;

      // The slot is resolved to its current quest id, whose row lists the fish to show.
      int questId = NonMonoSingleton<User>.instance.userQuest.getQuestId(m_eQuestSlot);
      QuestRow questRow = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, questId);
      List<int>.Enumerator enumerator = questRow.getFishEnumerator();
      while(enumerator.MoveNext())
      {
        UIFishLayoutGroupItemCreateData itemCreateData = new UIFishLayoutGroupItemCreateData();
        itemCreateData.tableId = enumerator.Current;
        itemCreateData._eQuestSlot = m_eQuestSlot;
        itemCreateData.itemType = UIFishLayoutGroupItem.ItemType.Quest;
        itemCreateData.forceActiveIcon = true;

        UIFishLayoutGroupItem item = addItem<UIFishLayoutGroupItem>(itemCreateData);
        item.canClick = true;
      }
    }
  }

  public override void refresh()
  {
    base.refresh();

    if (m_eGroupType == eType.Quest)
    {
      int questId = NonMonoSingleton<User>.instance.userQuest.getQuestId(m_eQuestSlot);
      QuestRow questRow = NonMonoSingleton<GameTableManager>.instance.getRow<QuestRow>(eTable.Quest, questId);
      List<int> list = questRow.getFishList();
      // Items and quest fish ids are paired by index: with 3 items and 2 ids, the third item keeps
      // its old data. Items are never added or removed here.
      int iIdx = 0;
      List<UILayoutGroupItem>.Enumerator enumerator = getEnumerator();

      while (enumerator.MoveNext())
      {
        UIFishLayoutGroupItem item = enumerator.Current as UIFishLayoutGroupItem;

        if(iIdx < list.Count)
        {
          UIFishLayoutGroupItemCreateData itemCreateData = new UIFishLayoutGroupItemCreateData();
          itemCreateData.tableId = list[iIdx];
          itemCreateData._eQuestSlot = m_eQuestSlot;
          itemCreateData.itemType = UIFishLayoutGroupItem.ItemType.Quest;
          itemCreateData.forceActiveIcon = true;

          item.refreshByData(itemCreateData);
        }

        ++iIdx;
      }
    }
  }
}
