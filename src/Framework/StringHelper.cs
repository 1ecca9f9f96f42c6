using System;
using Console = NLib.Console;

/// <summary>
/// Texts of the String table in GameSettings' language. A missing row gives its id as the text
/// and is logged.
/// </summary>
public static class StringHelper
{
    public static string get(int stringId, params object[] args)
    {
        StringRow row = GameTableManager.instance.getRow<StringRow>(eTable.String, stringId);
        if (row == null)
        {
            Console.error("No string row " + stringId);
            return stringId.ToString();
        }

        string text = row.getText(GameSettings.instance.app.language);
        if (args == null || args.Length == 0)
        {
            return text;
        }

        try
        {
            return string.Format(text, args);
        }
        catch (FormatException)
        {
            Console.error(string.Format("String row {0} does not fit {1} args: {2}", stringId, args.Length, text));
            return text;
        }
    }

    public static string get(eString id, params object[] args)
    {
        return get((int)id, args);
    }
}
