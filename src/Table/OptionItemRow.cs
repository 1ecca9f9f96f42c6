/// <summary>
/// Option item table row: name, description, sprite, price and one ability with its value.
/// </summary>
public class OptionItemRow : GameTableRow
{
    public int nameId;
    public int descId;
    public string spriteName;
    public int price;
    public eAbilityType eAbilityType;
    public float abilityValue;
}
