/// <summary>
/// Keys of the parts in the save file (UserDataSerializer).
/// </summary>
public enum eUserDataKey
{
    Info,
    Currency,
    OptionItem,
    Status,
    Chest,
    Crew,
    Boat,
    Catalog,
    Carry,
    Map,
    Quest,
    Rod,
    Reel,
    FishLine,
    Aquarium,
    DailyReserve,
    Tutorial,
    ShopFreeGold,
}
