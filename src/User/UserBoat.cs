using System.Collections.Generic;

/// <summary>
/// Every boat of the table with whether the player owns it, and the equipped one. A new player owns
/// and equips the first.
/// </summary>
public class UserBoat
{
    public class Boat
    {
        public bool isAcquired;
    }

    private UserBoatData.Data m_data = new UserBoatData.Data();

    public int equipId { get { return m_data.equipId; } }

    public void initialize()
    {
        m_data = new UserBoatData.Data();
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.Boat).getEnumerator();
        while (enumerator.MoveNext())
        {
            m_data.boats.Add(enumerator.Current.Key, new Boat());
            if (m_data.equipId == 0)
            {
                m_data.equipId = enumerator.Current.Key;
                m_data.boats[m_data.equipId].isAcquired = true;
            }
        }
    }

    public void setData(UserBoatData data)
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
        UserDataSerializer.save(eUserDataKey.Boat, m_data);
    }

    public Dictionary<int, Boat>.Enumerator getBoatsEnumerator()
    {
        return m_data.boats.GetEnumerator();
    }

    public bool isAcquired(int id)
    {
        Boat entry;
        return m_data.boats.TryGetValue(id, out entry) && entry.isAcquired;
    }

    public void acquire(int id)
    {
        Boat entry;
        if (!m_data.boats.TryGetValue(id, out entry))
        {
            entry = new Boat();
            m_data.boats.Add(id, entry);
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
        var enumerator = m_data.boats.GetEnumerator();
        while (enumerator.MoveNext())
        {
            BoatRow row = GameTableManager.instance.getRow<BoatRow>(eTable.Boat, enumerator.Current.Key);
            if (!enumerator.Current.Value.isAcquired && row != null && User.instance.userCurrency.canDecreaseGold(row.price))
            {
                return true;
            }
        }
        return false;
    }
}
