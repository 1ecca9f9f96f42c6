public class CrewRow : GameTableRow
{
    public int nameId;
    public string spriteName;
    public int price;
    /// <summary>Extra gold on a sale as a fraction (0.15 = +15%).</summary>
    public float goldBonusRate;
}
