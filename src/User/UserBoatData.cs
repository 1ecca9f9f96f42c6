/// <summary>
/// Saved boat data, using the shared equipment data shape for boats.
/// </summary>
public class UserBoatData : UserData<UserBoatData.Data>
{
    public class Data : UserEquipment<UserBoat.Boat, Data>.Data
    {
    }
}
