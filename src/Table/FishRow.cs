/*
 * Fish table row. FishTable groups rows by eSizeType, and the sell and bait tip windows show its
 * name, price and size.
 */
using System.Collections.Generic;

public class FishRow : GameTableRow
{
    public bool active;
    public int nameId;
    public int descId;
    public string spriteName;
    public int price;
    public eSizeType eSizeType;
    /// <summary>The rod power needed to land the fish.</summary>
    public int strength;
    public List<int> habitatMapIds = new List<int>();

    public List<int>.Enumerator getHabitatMapIdsEnumerator()
    {
        return habitatMapIds.GetEnumerator();
    }
}
