/// <summary>
/// One kind of rewarded ad (id = eAdsSystem): its cooldown in seconds (0 = none) and reward.
/// </summary>
public class AdsSystemRow : GameTableRow
{
    public float intervalTime;
    public int rewardId;
}
