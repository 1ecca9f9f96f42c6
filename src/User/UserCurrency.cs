/*
 * initialize sets gold from the common table's StartGold float, cast to long so any fraction is
 * dropped. increaseGold and decreaseGold both go through setGold, and neither checks the amount.
 * canDecreaseGold(100) is true only with at least 100 gold.
 */
using NLib;

/// <summary>
/// The player's gold. Each change is saved and counted on the gold texts.
/// </summary>
public class UserCurrency : UserPart<UserCurrencyData.Data>
{
    public long gold { get { return m_data.gold; } }

    public UserCurrency() : base(eUserDataKey.Currency)
    {
    }

    public override void initialize()
    {
        base.initialize();
        m_data.gold = (long)GameTableManager.instance.getCommonFloatValue(eCommon.StartGold);
    }

    public bool canDecreaseGold(long amount)
    {
        return m_data.gold >= amount;
    }

    public void increaseGold(long amount)
    {
        setGold(m_data.gold + amount);
    }

    public void decreaseGold(long amount)
    {
        setGold(m_data.gold - amount);
    }

    private void setGold(long value)
    {
        // The old and new totals go to the gold text counter, for example 100 and 150 after
        // increaseGold(50).
        long old = m_data.gold;
        m_data.gold = value;
        saveData();
        MonoSingleton<TextCounterManager>.instance.run<GoldTextCounterListener>(old, value);
    }
}
