/// <summary>
/// Boat table row with its name id, sprite, price, carry, speed and move.
/// </summary>
public class BoatRow : GameTableRow
{
    public int nameId;
    public string spriteName;
    public int price;
    public int carry;
    public float speed;
    public float move;
}
