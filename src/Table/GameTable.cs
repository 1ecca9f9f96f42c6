using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// One table: its rows by id, in the order of the data file.
/// </summary>
public class GameTable
{
    private Dictionary<int, GameTableRow> m_rows = new Dictionary<int, GameTableRow>();

    /// <summary>
    /// Each element of the array is one row object, turned into rowType by its keys.
    /// </summary>
    public virtual void load(JArray rows, Type rowType)
    {
        m_rows.Clear();
        foreach (JToken token in rows)
        {
            GameTableRow row = (GameTableRow)token.ToObject(rowType);
            m_rows[row.id] = row;
        }
    }

    /// <summary>
    /// Null when there is no row with that id (or it is not a T).
    /// </summary>
    public T getRow<T>(int id) where T : GameTableRow
    {
        GameTableRow row;
        if (m_rows.TryGetValue(id, out row))
        {
            return row as T;
        }
        return null;
    }

    public Dictionary<int, GameTableRow>.Enumerator getEnumerator()
    {
        return m_rows.GetEnumerator();
    }
}
