/*
 * Saved map data: curMapId and each map's flags, keyed by map id.
 */
using System.Collections.Generic;

public class UserMapData : UserData<UserMapData.Data>
{
    public class Data
    {
        public int curMapId;
        public Dictionary<int, UserMap.Map> maps = new Dictionary<int, UserMap.Map>();
    }
}
