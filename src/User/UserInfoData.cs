/// <summary>
/// Saved player flags and counters; a new Data has every flag false and every counter 0.
/// </summary>
public class UserInfoData : UserData<UserInfoData.Data>
{
    public class Data
    {
        public int curAquariumId;
        public bool isNoAds;
        public bool isShowCartoon;
        public bool isAskReview;
        public bool fishingFailed;
        public int fishingSuccessCount;
        public int caughtFishCount;
    }
}
