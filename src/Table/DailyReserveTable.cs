/// <summary>
/// The DailyReserve rows (read through the GameTable members).
/// </summary>
public class DailyReserveTable : GameTable
{
}
