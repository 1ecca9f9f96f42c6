using System.Collections.Generic;

/// <summary>
/// Every crew member of the table with whether the player owns it, and the equipped one. A new
/// player owns and equips the first.
/// </summary>
public class UserCrew
{
    public class Crew
    {
        public bool isAcquired;
    }

    private UserCrewData.Data m_data = new UserCrewData.Data();

    public int equipId { get { return m_data.equipId; } }

    public void initialize()
    {
        m_data = new UserCrewData.Data();
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.Crew).getEnumerator();
        while (enumerator.MoveNext())
        {
            m_data.crews.Add(enumerator.Current.Key, new Crew());
            if (m_data.equipId == 0)
            {
                m_data.equipId = enumerator.Current.Key;
                m_data.crews[m_data.equipId].isAcquired = true;
            }
        }
    }

    public void setData(UserCrewData data)
    {
        if (data == null)
        {
            initialize();
            return;
        }
        m_data = data.data;
    }

    public void saveData()
    {
        UserDataSerializer.save(eUserDataKey.Crew, m_data);
    }

    public Dictionary<int, Crew>.Enumerator getCrewsEnumerator()
    {
        return m_data.crews.GetEnumerator();
    }

    public bool isAcquired(int id)
    {
        Crew entry;
        return m_data.crews.TryGetValue(id, out entry) && entry.isAcquired;
    }

    public void acquire(int id)
    {
        Crew entry;
        if (!m_data.crews.TryGetValue(id, out entry))
        {
            entry = new Crew();
            m_data.crews.Add(id, entry);
        }
        entry.isAcquired = true;
        saveData();
        GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
    }

    /// <summary>
    /// Only an owned one can be equipped.
    /// </summary>
    public void equip(int id)
    {
        if (isAcquired(id))
        {
            m_data.equipId = id;
            saveData();
            GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
        }
    }

    /// <summary>
    /// True when the gold buys one the player does not own.
    /// </summary>
    public bool canAcquires()
    {
        var enumerator = m_data.crews.GetEnumerator();
        while (enumerator.MoveNext())
        {
            CrewRow row = GameTableManager.instance.getRow<CrewRow>(eTable.Crew, enumerator.Current.Key);
            if (!enumerator.Current.Value.isAcquired && row != null && User.instance.userCurrency.canDecreaseGold(row.price))
            {
                return true;
            }
        }
        return false;
    }
}
