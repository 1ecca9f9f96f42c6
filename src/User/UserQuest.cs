using System;
using System.Collections.Generic;

/// <summary>
/// One quest per slot (a new player has the first quest of each slot) and the quest fish caught
/// so far; a quest is complete when all its fish are in.
/// </summary>
public class UserQuest : UserPart<UserQuestData.Data>
{
    public bool isShowedToast { get { return m_data.isShowedToast; } set { m_data.isShowedToast = value; saveData(); } }

    public UserQuest() : base(eUserDataKey.Quest)
    {
    }

    public override void initialize()
    {
        base.initialize();
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.Quest).getEnumerator();
        while (enumerator.MoveNext())
        {
            QuestRow row = enumerator.Current.Value as QuestRow;
            if (!m_data.questIds.ContainsKey((int)row.slot))
            {
                m_data.questIds.Add((int)row.slot, row.id);
                m_data.caughtFishIds.Add((int)row.slot, new List<int>());
            }
        }
    }

    public int getQuestId(eQuestSlot slot)
    {
        int id;
        return m_data.questIds.TryGetValue((int)slot, out id) ? id : 0;
    }

    public bool isCaughtFish(eQuestSlot slot, int fishTableId)
    {
        List<int> caught;
        return m_data.caughtFishIds.TryGetValue((int)slot, out caught) && caught.Contains(fishTableId);
    }

    public bool isCompleted(eQuestSlot slot)
    {
        QuestRow row = GameTableManager.instance.getRow<QuestRow>(eTable.Quest, getQuestId(slot));
        if (row == null)
        {
            return false;
        }
        for (int i = 0; i < row.fishIds.Count; ++i)
        {
            if (!isCaughtFish(slot, row.fishIds[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Records a caught fish in every quest that asks for it.
    /// </summary>
    public void addFishId(int fishTableId)
    {
        foreach (eQuestSlot slot in Enum.GetValues(typeof(eQuestSlot)))
        {
            QuestRow row = GameTableManager.instance.getRow<QuestRow>(eTable.Quest, getQuestId(slot));
            if (row != null && row.fishIds.Contains(fishTableId) && !isCaughtFish(slot, fishTableId))
            {
                m_data.caughtFishIds[(int)slot].Add(fishTableId);
                saveData();
            }
        }
    }
}
