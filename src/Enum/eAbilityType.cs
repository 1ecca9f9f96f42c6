public enum eAbilityType
{
    None = 0,
    BaitGuard = 1,
    HideBait = 2,
    BaitGrade = 3,
}
