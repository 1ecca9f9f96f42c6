using NLib;

/// <summary>
/// HUD list of the option items the user has equipped, one row per item in table order.
/// </summary>
public class UIEquippedOptionItemLayoutGroup : UILayoutGroup
{
  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    addItems();
  }

  /// <summary>
  /// Rebuilds the rows, since an equip or unequip changes which items belong here.
  /// </summary>
  public override void refresh()
  {
    base.refresh();

    removeAll();
    addItems();
  }

  private void addItems()
  {
    var enumerator = NonMonoSingleton<GameTableManager>.instance.getTable<OptionItemTable>(eTable.OptionItem).getEnumerator();
    while (enumerator.MoveNext())
    {
      int tableId = enumerator.Current.Key;
      if (false == NonMonoSingleton<User>.instance.userOptionItem.isEquip(tableId))
      {
        continue;
      }

      UIOptionItemLayoutGroupItemCreateData createData = new UIOptionItemLayoutGroupItemCreateData();
      createData.tableId = tableId;
      addItem<UIOptionItemLayoutGroupItem>(createData);
    }
  }
}
