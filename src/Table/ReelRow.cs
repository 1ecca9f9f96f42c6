public class ReelRow : UpgradeRow
{
    /// <summary>Extra reeling length as a fraction (0.25 = +25%).</summary>
    public float lengthPercent;
}
