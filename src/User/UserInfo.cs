/// <summary>
/// Flags and counters of the player.
/// </summary>
public class UserInfo : UserPart<UserInfoData.Data>
{
    /// <summary>
    /// Each setter stores the value and calls saveData at once, so every single change is saved.
    /// </summary>
    public int curAquariumId { get { return m_data.curAquariumId; } set { m_data.curAquariumId = value; saveData(); } }
    public bool isNoAds { get { return m_data.isNoAds; } set { m_data.isNoAds = value; saveData(); } }
    /// <summary>
    /// A false value makes PlayScene start in the Cartoon phase.
    /// </summary>
    public bool isShowCartoon { get { return m_data.isShowCartoon; } set { m_data.isShowCartoon = value; saveData(); } }
    public bool isAskReview { get { return m_data.isAskReview; } set { m_data.isAskReview = value; saveData(); } }
    public bool fishingFailed { get { return m_data.fishingFailed; } set { m_data.fishingFailed = value; saveData(); } }
    public int fishingSuccessCount { get { return m_data.fishingSuccessCount; } set { m_data.fishingSuccessCount = value; saveData(); } }
    public int caughtFishCount { get { return m_data.caughtFishCount; } set { m_data.caughtFishCount = value; saveData(); } }

    public UserInfo() : base(eUserDataKey.Info)
    {
    }

    public override void initialize()
    {
        base.initialize();
        // Only curAquariumId gets a start value here, UserAquarium.DefaultAquariumId. The other
        // fields are left as they are.
        m_data.curAquariumId = UserAquarium.DefaultAquariumId;
    }
}
