/// <summary>
/// The OptionItem rows (read through the GameTable members).
/// </summary>
public class OptionItemTable : GameTable
{
}
