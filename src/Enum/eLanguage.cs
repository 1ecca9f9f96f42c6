/// <summary>
/// Language codes, with En valued 0 and Ko valued 1.
/// </summary>
public enum eLanguage
{
    En,
    Ko,
}
