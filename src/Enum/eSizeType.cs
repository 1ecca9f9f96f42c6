/// <summary>
/// Fish and bait size; the value is the number of stars and the grade string index.
/// </summary>
public enum eSizeType
{
    None = 0,
    Small = 1,
    Medium = 2,
    Large = 3,
}
