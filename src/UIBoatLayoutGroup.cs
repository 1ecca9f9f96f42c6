/*
 * Adds one boat item per entry in the user's boat dictionary and passes each key as the item's
 * table id; the item looks up its name, stats and ownership itself.
 */
using System.Collections.Generic;
using NLib;

public class UIBoatLayoutGroup : UILayoutGroup
{
  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    Dictionary<int, UserBoat.Boat>.Enumerator enumerator = NonMonoSingleton<User>.instance.userBoat.getBoatsEnumerator();

    while(enumerator.MoveNext())
    {
      UIBoatLayoutGroupItemCreateData itemCreateData = new UIBoatLayoutGroupItemCreateData();
      itemCreateData.tableId = enumerator.Current.Key;
      addItem<UIBoatLayoutGroupItem>(itemCreateData);
    }
  }
}
