using System.Collections.Generic;

/// <summary>
/// The boats the player owns and the equipped one.
/// </summary>
public class UserBoat : UserEquipment<UserBoat.Boat, UserBoatData.Data>
{
    public class Boat : Item
    {
    }

    public UserBoat() : base(eTable.Boat, eUserDataKey.Boat)
    {
    }

    protected override int getPrice(int id)
    {
        return GameTableManager.instance.getRow<BoatRow>(eTable.Boat, id).price;
    }

    public Dictionary<int, Boat>.Enumerator getBoatsEnumerator()
    {
        return getItemsEnumerator();
    }
}
