/// <summary>
/// Saved rod data in the shared upgrade data shape.
/// </summary>
public class UserRodData : UserData<UserRodData.Data>
{
    public class Data : UserUpgrade<Data>.Data
    {
    }
}
