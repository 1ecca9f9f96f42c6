/// <summary>
/// Table ids. Each member names its data file Resources/Table/{name}.json, its row class {name}Row
/// and, when one exists, its table class {name}Table (GameTableManager.load).
/// </summary>
public enum eTable
{
    Common = 1,
    String = 2,
    OptionItem = 3,
    Crew = 4,
    Fish = 5,
    Map = 6,
    Boat = 7,
    Chest = 8,
    Quest = 9,
    Shop = 10,
    InApp = 11,
    AdsSystem = 12,
    AquariumSlot = 13,
    RewardPackage = 14,
    Reward = 15,
    Rod = 16,
    Reel = 17,
    FishLine = 18,
    Tutorial = 19,
    DailyReserve = 23,
}
