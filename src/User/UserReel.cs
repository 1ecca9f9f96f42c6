public class UserReel : UserUpgrade
{
    public UserReel() : base(eTable.Reel)
    {
    }

    /// <summary>Extra reeling length as a fraction (0.25 = +25%).</summary>
    public float lengthPercent { get { return getRow<ReelRow>().lengthPercent; } }

    public void setData(UserReelData data)
    {
        m_level = data != null ? data.data.level : 1;
    }

    public override void saveData()
    {
        UserReelData.Data data = new UserReelData.Data();
        data.level = m_level;
        UserDataSerializer.save(eUserDataKey.Reel, data);
    }
}
