/*
 * Adds one crew item per entry in the user's crew dictionary and passes each key as the item's
 * table id; the item looks up the rest itself.
 */
using System.Collections.Generic;
using NLib;

public class UICrewLayoutGroup : UILayoutGroup
{
  public override void initialize(UILayoutGroupCreateData createData)
  {
    base.initialize(createData);

    Dictionary<int, UserCrew.Crew>.Enumerator enumerator = NonMonoSingleton<User>.instance.userCrew.getCrewsEnumerator();

    while(enumerator.MoveNext())
    {
      UICrewLayoutGroupItemCreateData itemCreateData = new UICrewLayoutGroupItemCreateData();
      itemCreateData.tableId = enumerator.Current.Key;
      addItem<UICrewLayoutGroupItem>(itemCreateData);
    }
  }
}
