/// <summary>
/// Saved currency data: the gold amount as a long.
/// </summary>
public class UserCurrencyData : UserData<UserCurrencyData.Data>
{
    public class Data
    {
        public long gold;
    }
}
