/// <summary>
/// Option item ability kinds, numbered from 1 so no member is 0.
/// </summary>
public enum eAbilityType
{
    BaitGuard = 1,
    HideBait = 2,
    BaitGrade = 3,
}
