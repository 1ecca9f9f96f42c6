/// <summary>
/// The Shop rows (read through the GameTable members).
/// </summary>
public class ShopTable : GameTable
{
}
