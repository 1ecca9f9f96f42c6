/// <summary>
/// The price of one more slot; the row id is the slot count before buying it.
/// </summary>
public class AquariumSlotRow : GameTableRow
{
    public int price;
    public ePriceType priceType;
}
