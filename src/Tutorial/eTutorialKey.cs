/// <summary>
/// Tutorials called by name; each value is the id of its row in the Tutorial table.
/// </summary>
public enum eTutorialKey
{
    Tutorial_SideScroll_End = 400,
    CaughtObtain = 500,
    CaughtQuest = 510,
}
