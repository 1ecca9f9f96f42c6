/*
 * After the base load, load rebuilds the size groups from every loaded row, so the groups always
 * follow the last load. getRowsBySizeType and the group enumerator read only these groups.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Fish rows, also grouped by size in ascending size order.
/// </summary>
public class FishTable : GameTable
{
    private Dictionary<eSizeType, List<FishRow>> m_sizeLists = new Dictionary<eSizeType, List<FishRow>>();

    public override void load(JArray rows, Type rowType)
    {
        base.load(rows, rowType);

        // Cleared first, because Dictionary.Add throws on a key that is already present, as every
        // key would be on a second load.
        m_sizeLists.Clear();
        foreach (eSizeType sizeType in Enum.GetValues(typeof(eSizeType)))
        {
            List<FishRow> list = new List<FishRow>();
            var enumerator = getEnumerator();
            while (enumerator.MoveNext())
            {
                FishRow row = enumerator.Current.Value as FishRow;
                if (row.eSizeType == sizeType)
                {
                    list.Add(row);
                }
            }
            // A size with no fish gets no key, so the enumerator skips it.
            if (list.Count > 0)
            {
                m_sizeLists.Add(sizeType, list);
            }
        }
    }

    /// <summary>
    /// An empty list when no fish has that size.
    /// </summary>
    public List<FishRow> getRowsBySizeType(eSizeType sizeType)
    {
        List<FishRow> list;
        // A list that is found is the table's own group, so changing it changes the table. The
        // fallback is a new list on each call.
        return m_sizeLists.TryGetValue(sizeType, out list) ? list : new List<FishRow>();
    }

    public Dictionary<eSizeType, List<FishRow>>.Enumerator getSortFishSizeListsEnumerator()
    {
        return m_sizeLists.GetEnumerator();
    }
}
