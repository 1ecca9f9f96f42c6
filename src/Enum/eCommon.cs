/// <summary>
/// Row ids of the Common table (GameTableManager.getCommonFloatValue).
/// </summary>
public enum eCommon
{
    BoatMaxCarry = 1,
    BoatMaxSpeed = 2,
    BoatMaxMove = 3,
    StartGold = 4,
    AquariumDefaultSlot = 5,
    AquariumFeedSeconds = 6,
    AquariumGoldRate = 7,
    DailyReserveSeconds = 8,
    ChestChance = 9,
}
