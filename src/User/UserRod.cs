public class UserRod : UserUpgrade
{
    public UserRod() : base(eTable.Rod)
    {
    }

    /// <summary>The rod power, weighed against FishRow.strength.</summary>
    public float power { get { return getRow<RodRow>().power; } }

    public void setData(UserRodData data)
    {
        m_level = data != null ? data.data.level : 1;
    }

    public override void saveData()
    {
        UserRodData.Data data = new UserRodData.Data();
        data.level = m_level;
        UserDataSerializer.save(eUserDataKey.Rod, data);
    }
}
