/// <summary>
/// A gear upgraded level by level (rod, reel, fish line): the levels are the rows of its table,
/// the last row is the max level. A new player has level 1.
/// </summary>
public abstract class UserUpgrade<TData> : UserPart<TData> where TData : UserUpgrade<TData>.Data, new()
{
    public class Data
    {
        public int level = 1;
    }

    private readonly eTable m_table;

    protected UserUpgrade(eTable table, eUserDataKey key) : base(key)
    {
        m_table = table;
    }

    public int level { get { return m_data.level; } }

    /// <summary>
    /// The gold for the next level.
    /// </summary>
    public int upgradePrice { get { return getRow<UpgradeRow>().upgradePrice; } }

    public bool isMaxLevel()
    {
        return GameTableManager.instance.getRow<UpgradeRow>(m_table, m_data.level + 1) == null;
    }

    public bool canUpgrade()
    {
        return !isMaxLevel() && User.instance.userCurrency.canDecreaseGold(upgradePrice);
    }

    /// <summary>
    /// Raises the level by one; the caller pays.
    /// </summary>
    public void upgrade()
    {
        if (!isMaxLevel())
        {
            ++m_data.level;
            saveData();
        }
    }

    protected T getRow<T>() where T : UpgradeRow
    {
        return GameTableManager.instance.getRow<T>(m_table, m_data.level);
    }
}
