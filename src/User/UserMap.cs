using System.Collections.Generic;

/// <summary>
/// Every map of the table with whether it is acquired and was entered; a new player has the first
/// map acquired and current.
/// </summary>
public class UserMap
{
    public class Map
    {
        public bool isAcquired;
        public bool isEntry;
    }

    private UserMapData.Data m_data = new UserMapData.Data();

    public int curMapId { get { return m_data.curMapId; } set { m_data.curMapId = value; saveData(); } }

    public void initialize()
    {
        m_data = new UserMapData.Data();
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.Map).getEnumerator();
        while (enumerator.MoveNext())
        {
            m_data.maps.Add(enumerator.Current.Key, new Map());
            if (m_data.curMapId == 0)
            {
                m_data.curMapId = enumerator.Current.Key;
                m_data.maps[m_data.curMapId].isAcquired = true;
            }
        }
    }

    public void setData(UserMapData data)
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
        UserDataSerializer.save(eUserDataKey.Map, m_data);
    }

    public Dictionary<int, Map>.Enumerator getEnumerator()
    {
        return m_data.maps.GetEnumerator();
    }

    public bool isEntry(int mapId)
    {
        Map map;
        return m_data.maps.TryGetValue(mapId, out map) && map.isEntry;
    }

    public void setEntry(int mapId)
    {
        Map map;
        if (m_data.maps.TryGetValue(mapId, out map))
        {
            map.isEntry = true;
            saveData();
        }
    }
}
