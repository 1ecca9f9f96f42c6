using NLib;

/// <summary>
/// One item per slot of the current aquarium, in slot order.
/// </summary>
public class UIAquariumFishLayoutGroup : UILayoutGroup
{
  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    addItems();
  }

  /// <summary>
  /// Rebuilds the items, since a slot may have been added or emptied since they were made.
  /// </summary>
  public override void refresh()
  {
    base.refresh();

    removeAll();
    addItems();
  }

  private void addItems()
  {
    UserAquarium userAquarium = NonMonoSingleton<User>.instance.userAquarium;
    int aquariumId = NonMonoSingleton<User>.instance.userInfo.curAquariumId;
    int slotCount = userAquarium.getSlotCount(aquariumId);

    for (int slotId = 0; slotId < slotCount; ++slotId)
    {
      UIAquariumFishLayoutGroupItemCreateData createData = new UIAquariumFishLayoutGroupItemCreateData();
      createData.aquariumId = aquariumId;
      createData.slotId = slotId;
      createData.aquariumSlot = userAquarium.getSlot(aquariumId, slotId);
      addItem<UIAquariumFishLayoutGroupItem>(createData);
    }
  }
}
