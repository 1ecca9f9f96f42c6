/// <summary>
/// A text per language; a language without its text falls back to English.
/// </summary>
public class StringRow : GameTableRow
{
    public string en;
    public string ko;

    public string getText(eLanguage language)
    {
        if (language == eLanguage.Ko && !string.IsNullOrEmpty(ko))
        {
            return ko;
        }
        return en;
    }
}
