/// <summary>
/// One level of an upgradable gear (row id = level); upgradePrice buys the next level.
/// </summary>
public class UpgradeRow : GameTableRow
{
    public int upgradePrice;
}
