/// <summary>
/// Common table row holding a single float setting value.
/// </summary>
public class CommonRow : GameTableRow
{
    public float value;
}
