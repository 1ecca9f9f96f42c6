public class UserFishLine : UserUpgrade
{
    public UserFishLine() : base(eTable.FishLine)
    {
    }

    /// <summary>The line length (how deep the hook goes).</summary>
    public int length { get { return getRow<FishLineRow>().length; } }

    public void setData(UserFishLineData data)
    {
        m_level = data != null ? data.data.level : 1;
    }

    public override void saveData()
    {
        UserFishLineData.Data data = new UserFishLineData.Data();
        data.level = m_level;
        UserDataSerializer.save(eUserDataKey.FishLine, data);
    }
}
