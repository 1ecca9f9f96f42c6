/// <summary>
/// In-app table row holding one productId string.
/// </summary>
public class InAppRow : GameTableRow
{
    public string productId;
}
