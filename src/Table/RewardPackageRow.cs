/*
 * Reward package row: an ordered list of reward item ids, walked by getPackageEnumerator.
 */
using System.Collections.Generic;

public class RewardPackageRow : GameTableRow
{
    public class Item
    {
        public int rewardItemId;
    }

    public List<Item> items = new List<Item>();

    public List<Item>.Enumerator getPackageEnumerator()
    {
        return items.GetEnumerator();
    }
}
