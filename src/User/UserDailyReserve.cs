using System;
using System.Globalization;

/// <summary>
/// The daily gift: the DailyReserve row to be paid (curTableId), when the reserved gift is ready
/// (reserveEndTime, round-trip date text, empty when none) and whether it was taken.
/// </summary>
public class UserDailyReserve : UserPart<UserDailyReserveData.Data>
{
    public int curTableId { get { return m_data.curTableId; } }
    public string reserveEndTime { get { return m_data.reserveEndTime; } set { m_data.reserveEndTime = value; saveData(); } }
    public bool isGetReward { get { return m_data.isGetReward; } set { m_data.isGetReward = value; saveData(); } }

    public UserDailyReserve() : base(eUserDataKey.DailyReserve)
    {
    }

    public override void initialize()
    {
        base.initialize();
        var enumerator = GameTableManager.instance.getTable<DailyReserveTable>(eTable.DailyReserve).getEnumerator();
        if (enumerator.MoveNext())
        {
            m_data.curTableId = enumerator.Current.Key;
        }
    }

    /// <summary>
    /// Books the next gift: the current row moves to its nextId and the gift is ready after the
    /// common DailyReserveSeconds.
    /// </summary>
    public void reserve()
    {
        DailyReserveRow row = GameTableManager.instance.getTable<DailyReserveTable>(eTable.DailyReserve).getRow<DailyReserveRow>(m_data.curTableId);
        m_data.curTableId = row.nextId;
        double seconds = GameTableManager.instance.getCommonFloatValue(eCommon.DailyReserveSeconds);
        m_data.reserveEndTime = DateTime.Now.AddSeconds(seconds).ToString("o", CultureInfo.InvariantCulture);
        saveData();
    }
}
