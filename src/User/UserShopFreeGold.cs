using System;
using System.Collections.Generic;

/// <summary>
/// The running shop ad cooldowns (scheduler kind Shop) by AdsSystem id with their end times, kept
/// so they survive a restart (GameSchedulerManager saves and restores them).
/// </summary>
public class UserShopFreeGold
{
    private UserShopFreeGoldData.Data m_data = new UserShopFreeGoldData.Data();

    public void initialize()
    {
        m_data = new UserShopFreeGoldData.Data();
    }

    public void setData(UserShopFreeGoldData data)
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
        UserDataSerializer.save(eUserDataKey.ShopFreeGold, m_data);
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
