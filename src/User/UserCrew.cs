using System.Collections.Generic;

/// <summary>
/// The crew members the player owns and the equipped one.
/// </summary>
public class UserCrew : UserEquipment<UserCrew.Crew, UserCrewData.Data>
{
    public class Crew : Item
    {
    }

    public UserCrew() : base(eTable.Crew, eUserDataKey.Crew)
    {
    }

    protected override int getPrice(int id)
    {
        return GameTableManager.instance.getRow<CrewRow>(eTable.Crew, id).price;
    }

    public Dictionary<int, Crew>.Enumerator getCrewsEnumerator()
    {
        return getItemsEnumerator();
    }
}
