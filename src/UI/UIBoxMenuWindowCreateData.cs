/// <summary>
/// Adds no fields; the box menu always shows every upgrade.
/// </summary>
public class UIBoxMenuWindowCreateData : UIGameWindowCreateData
{
}
