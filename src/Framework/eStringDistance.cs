/// <summary>
/// Unit texts written after a depth: yards (String row 910) and meters (String row 911).
/// </summary>
public static class eStringDistance
{
    public static string Yard
        => StringHelper.get(910);

    public static string Meter
        => StringHelper.get(911);
}
