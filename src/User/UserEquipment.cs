/*
 * Tracks which rows of an equipment table the player owns and which one is equipped, for
 * subclasses that supply the table, the save key and getPrice. initialize builds an unowned entry
 * for every table row and makes the first row enumerated owned and equipped. acquire and equip
 * then change that state; each saves the part and posts MsgUIRefreshCanAcquiresMarker. canAcquires
 * weighs each unowned entry's getPrice against the player's gold.
 */
using System.Collections.Generic;

/// <summary>
/// Every row of a table (boats, crew) with whether the player owns it, and the equipped one. A new
/// player owns and equips the first.
/// </summary>
public abstract class UserEquipment<TItem, TData> : UserPart<TData>
    where TItem : UserEquipment<TItem, TData>.Item, new()
    where TData : UserEquipment<TItem, TData>.Data, new()
{
    public class Item
    {
        public bool isAcquired;
    }

    public class Data
    {
        public int equipId;
        public Dictionary<int, TItem> items = new Dictionary<int, TItem>();
    }

    private readonly eTable m_table;

    protected UserEquipment(eTable table, eUserDataKey key) : base(key)
    {
        m_table = table;
    }

    protected abstract int getPrice(int id);

    public int equipId { get { return m_data.equipId; } }

    public override void initialize()
    {
        base.initialize();
        var enumerator = GameTableManager.instance.getTable<GameTable>(m_table).getEnumerator();
        while (enumerator.MoveNext())
        {
            // base.initialize has just replaced the data, so each row gets a fresh unowned entry.
            m_data.items.Add(enumerator.Current.Key, new TItem());
            // equipId is still 0 only for the first row seen, so only that row becomes owned and
            // equipped; for example, rows 3, 5, 7 give equipId 3.
            if (m_data.equipId == 0)
            {
                m_data.equipId = enumerator.Current.Key;
                m_data.items[m_data.equipId].isAcquired = true;
            }
        }
    }

    protected Dictionary<int, TItem>.Enumerator getItemsEnumerator()
    {
        return m_data.items.GetEnumerator();
    }

    public bool isAcquired(int id)
    {
        TItem entry;
        return m_data.items.TryGetValue(id, out entry) && entry.isAcquired;
    }

    public void acquire(int id)
    {
        TItem entry;
        // An id that is not in the table still gets an entry here, so it can be equipped
        // afterwards.
        if (!m_data.items.TryGetValue(id, out entry))
        {
            entry = new TItem();
            m_data.items.Add(id, entry);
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
        // An unowned or unknown id leaves the state unchanged, and nothing is saved or posted.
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
        var enumerator = m_data.items.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // This returns at the first unowned entry the gold covers; owned entries never reach
            // getPrice.
            if (!enumerator.Current.Value.isAcquired && User.instance.userCurrency.canDecreaseGold(getPrice(enumerator.Current.Key)))
            {
                return true;
            }
        }
        return false;
    }
}
