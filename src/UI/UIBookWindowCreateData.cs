/// <summary>
/// Adds no fields; the book always shows the catalog and the quests.
/// </summary>
public class UIBookWindowCreateData : UIGameWindowCreateData
{
}
