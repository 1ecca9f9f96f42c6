using System.Collections.Generic;

/// <summary>
/// A quest of one slot: catch every fish of its list.
/// </summary>
public class QuestRow : GameTableRow
{
    public int nameId;
    public eQuestSlot slot;
    public List<int> fishIds = new List<int>();

    public List<int>.Enumerator getFishEnumerator()
    {
        return fishIds.GetEnumerator();
    }

    public List<int> getFishList()
    {
        return fishIds;
    }
}
