using System.Globalization;
using UnityEngine;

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

    /// <summary>
    /// The object's T, added when it has none.
    /// </summary>
    public static T getOrAddComponent<T>(this GameObject obj) where T : Component
    {
        T component = obj.GetComponent<T>();
        return component != null ? component : obj.AddComponent<T>();
    }
}
