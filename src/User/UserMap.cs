/*
 * initialize adds one Map per key of the map table, in enumeration order. The first key becomes
 * curMapId and is acquired, since curMapId is still 0 at that point. For an id that is not in the
 * maps, isEntry reads false and setEntry does nothing, so setEntry saves only when it marks a map.
 */
using System.Collections.Generic;

/// <summary>
/// Every map of the table with whether it is acquired and was entered; a new player has the first
/// map acquired and current.
/// </summary>
public class UserMap : UserPart<UserMapData.Data>
{
    public class Map
    {
        public bool isAcquired;
        public bool isEntry;
    }

    public int curMapId { get { return m_data.curMapId; } set { m_data.curMapId = value; saveData(); } }

    public UserMap() : base(eUserDataKey.Map)
    {
    }

    public override void initialize()
    {
        base.initialize();
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.Map).getEnumerator();
        while (enumerator.MoveNext())
        {
            // Dictionary.Add throws on a key that is already present, so this expects empty map
            // data.
            m_data.maps.Add(enumerator.Current.Key, new Map());
            if (m_data.curMapId == 0)
            {
                // For example, keys 3, 5 and 7 make map 3 current and acquired, while maps 5 and 7
                // start with both flags false.
                m_data.curMapId = enumerator.Current.Key;
                m_data.maps[m_data.curMapId].isAcquired = true;
            }
        }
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
