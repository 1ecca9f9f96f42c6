/// <summary>
/// Saved reel data in the shared upgrade data shape.
/// </summary>
public class UserReelData : UserData<UserReelData.Data>
{
    public class Data : UserUpgrade<Data>.Data
    {
    }
}
