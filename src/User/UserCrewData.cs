/// <summary>
/// Saved crew data, using the shared equipment data shape for crew.
/// </summary>
public class UserCrewData : UserData<UserCrewData.Data>
{
    public class Data : UserEquipment<UserCrew.Crew, Data>.Data
    {
    }
}
