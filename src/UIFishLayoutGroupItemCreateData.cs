/*
 * Settings for one fish list item: fish id, quest slot, display mode, carried fish and icon
 * override.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIFishLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
  public int tableId;
  public eQuestSlot _eQuestSlot;
  public UIFishLayoutGroupItem.ItemType itemType;
  public UserCarry.CarryItem carryItem;
  public bool forceActiveIcon = false;
}
