/// <summary>
/// Quest slots Normal and Hard; each UIQuestLayoutGroupItem shows one slot.
/// </summary>
public enum eQuestSlot
{
    Normal,
    Hard,
}
