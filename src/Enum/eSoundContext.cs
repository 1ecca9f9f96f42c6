/// <summary>
/// Sound contexts; UI is the only member, valued 1, not 0.
/// </summary>
public enum eSoundContext
{
    UI = 1,
}
