/// <summary>
/// The name of a bait/fish grade (eSizeType as int, 0..3); the names are String rows 900..903.
/// </summary>
public static class eStringGrade
{
    public static string get(int grade)
    {
        return StringHelper.get(900 + grade);
    }
}
