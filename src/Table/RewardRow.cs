/// <summary>
/// A reward: gold between minCount and maxCount, an option item (itemId, minCount..maxCount
/// pieces), no-ads, or a package (rewardPackageId).
/// </summary>
public class RewardRow : GameTableRow
{
    public eRewardType rewardType;
    public string spriteName;
    public int minCount;
    public int maxCount;
    public int itemId;
    public int rewardPackageId;
}
