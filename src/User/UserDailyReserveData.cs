/// <summary>
/// Saved daily reserve state: current row id, end time text and reward-taken flag.
/// </summary>
public class UserDailyReserveData : UserData<UserDailyReserveData.Data>
{
    public class Data
    {
        public int curTableId;
        public string reserveEndTime = string.Empty;
        public bool isGetReward;
    }
}
