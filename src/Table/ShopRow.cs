/// <summary>
/// A row of the special shop list; prefabIndex 0 is the ad item, 1 the in-app item.
/// </summary>
public class ShopRow : GameTableRow
{
    public bool active;
    public int prefabIndex;
    public int titleId;
    public int descId;
    public int rewardId;
    public ePriceType priceType;
    public int adsSystemId;
    public int inAppId;
}
