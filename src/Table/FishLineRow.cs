/// <summary>
/// Upgrade table row for a fish line, which adds its length.
/// </summary>
public class FishLineRow : UpgradeRow
{
    public int length;
}
