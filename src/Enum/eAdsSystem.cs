/// <summary>
/// AdsSystem table row ids.
/// </summary>
public enum eAdsSystem
{
    FishingSuccess = 1,
    ShopFreeGold = 2,
    SellCarryFish = 3,
    AquariumFeed = 4,
    ExpandAquariumSlot = 5,
    OpenGoldChest = 6,
    RecoveryBait = 7,
    Upgrade = 8,
}
