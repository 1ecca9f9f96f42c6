/// <summary>
/// Daily reserve table row with a reward id and the id of the next row.
/// </summary>
public class DailyReserveRow : GameTableRow
{
    public int rewardId;
    public int nextId;
}
