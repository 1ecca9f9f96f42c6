using System.Collections.Generic;

/// <summary>
/// The fish in the net, in the order caught.
/// </summary>
public class UserCarry : UserPart<UserCarryData.Data>
{
    public class CarryItem
    {
        public int fishTableId;
    }

    public int count { get { return m_data.items.Count; } }

    public UserCarry() : base(eUserDataKey.Carry)
    {
    }

    public List<CarryItem>.Enumerator getEnumerator()
    {
        return m_data.items.GetEnumerator();
    }

    public void addFish(int fishTableId)
    {
        CarryItem item = new CarryItem();
        item.fishTableId = fishTableId;
        m_data.items.Add(item);
        saveData();
    }

    public void removeItem(CarryItem item)
    {
        m_data.items.Remove(item);
        saveData();
    }

    /// <summary>
    /// The sum of the fish prices, without the crew bonus.
    /// </summary>
    public int getPrice()
    {
        int price = 0;
        for (int i = 0; i < m_data.items.Count; ++i)
        {
            price += GameTableManager.instance.getRow<FishRow>(eTable.Fish, m_data.items[i].fishTableId).price;
        }
        return price;
    }

    /// <summary>
    /// Empties the net; the caller pays the price.
    /// </summary>
    public void sellFish()
    {
        m_data.items.Clear();
        saveData();
    }
}
