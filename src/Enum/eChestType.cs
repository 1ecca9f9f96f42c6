/// <summary>
/// Chest kinds stored in ChestRow.chestType: Normal is 0, Ads is 1.
/// </summary>
public enum eChestType
{
    Normal,
    Ads,
}
