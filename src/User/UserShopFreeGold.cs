using System;
using System.Collections.Generic;

/// <summary>
/// The running shop ad cooldowns (scheduler kind Shop) by AdsSystem id with their end times, kept
/// so they survive a restart (GameSchedulerManager saves and restores them).
/// </summary>
public class UserShopFreeGold : UserPart<UserShopFreeGoldData.Data>
{
    public UserShopFreeGold() : base(eUserDataKey.ShopFreeGold)
    {
    }

    /// <summary>
    /// Replaces every cooldown with these end times (by AdsSystem id) and saves.
    /// </summary>
    public void setEndTimes(Dictionary<int, DateTime> endTimes)
    {
        m_data.endTimes = new Dictionary<int, DateTime>(endTimes);
        saveData();
    }

    public Dictionary<int, DateTime>.Enumerator getEnumerator()
    {
        return m_data.endTimes.GetEnumerator();
    }
}
