/// <summary>
/// Saved fish line data in the shared upgrade data shape.
/// </summary>
public class UserFishLineData : UserData<UserFishLineData.Data>
{
    public class Data : UserUpgrade<Data>.Data
    {
    }
}
