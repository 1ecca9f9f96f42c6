/// <summary>
/// One rod level (row id = level) and its power; upgradePrice buys the next level.
/// </summary>
public class RodRow : UpgradeRow
{
    public float power;
}
