/// <summary>
/// Chest table ids.
/// </summary>
public enum eChest
{
    Silver = 1,
    Gold = 2,
    SilverItem = 3,
}
