using System.Globalization;

public static class ExtensionHelper
{
    /// <summary>
    /// Thousands grouped with commas: 12345 gives "12,345".
    /// </summary>
    public static string intComma(this int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static string longComma(this long value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }
}
