/// <summary>
/// The Reward rows (read through the GameTable members).
/// </summary>
public class RewardTable : GameTable
{
}
