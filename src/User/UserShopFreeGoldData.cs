using System;
using System.Collections.Generic;

public class UserShopFreeGoldData : UserData<UserShopFreeGoldData.Data>
{
    public class Data
    {
        /// <summary>End time of each running shop ad cooldown, by AdsSystem id.</summary>
        public Dictionary<int, DateTime> endTimes = new Dictionary<int, DateTime>();
    }
}
