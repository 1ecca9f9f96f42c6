/// <summary>
/// Unit texts written after a depth: yards (String row 910) and meters (String row 911).
/// </summary>
public static class eStringDistance
{
    public const int yardStringId = 910;
    public const int meterStringId = 911;

    public static string Yard
        => StringHelper.get(yardStringId);

    public static string Meter
        => StringHelper.get(meterStringId);
}
