/// <summary>
/// Kinds of timed works. SpeedUp and Feeding works are keyed by aquarium id, AutoFishing by slot
/// uid, Shop (ad cooldowns) by AdsSystem id.
/// </summary>
public enum eSchedulerType
{
    SpeedUp = 3,
    Feeding = 4,
    AutoFishing = 5,
    Shop = 7,
}
