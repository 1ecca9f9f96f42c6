using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;
using NLib;
using UnityEngine;
using Console = NLib.Console;

/// <summary>
/// Holds every table. load() reads, for each eTable member {Name}, the JSON array
/// Resources/Table/{Name}.json into rows of the class {Name}Row, kept by a {Name}Table when that
/// class exists, else by a plain GameTable. A new table needs only its eTable member, its row
/// class and its data file.
/// </summary>
public class GameTableManager : NonMonoSingleton<GameTableManager>
{
    private Dictionary<int, GameTable> m_tables = new Dictionary<int, GameTable>();

    public void load()
    {
        m_tables.Clear();
        Assembly assembly = typeof(GameTableManager).Assembly;
        foreach (eTable table in Enum.GetValues(typeof(eTable)))
        {
            string name = table.ToString();
            Type rowType = assembly.GetType(name + "Row");
            Type tableType = assembly.GetType(name + "Table") ?? typeof(GameTable);
            TextAsset asset = Resources.Load<TextAsset>("Table/" + name);
            if (rowType == null || asset == null || string.IsNullOrEmpty(asset.text))
            {
                Console.error("Table not loaded : " + name);
                continue;
            }

            GameTable gameTable = (GameTable)Activator.CreateInstance(tableType);
            gameTable.load(JArray.Parse(asset.text), rowType);
            m_tables[(int)table] = gameTable;
        }
    }

    public T getTable<T>(int table) where T : GameTable
    {
        GameTable result;
        if (m_tables.TryGetValue(table, out result))
        {
            return result as T;
        }
        return null;
    }

    public T getTable<T>(eTable table) where T : GameTable
    {
        return getTable<T>((int)table);
    }

    /// <summary>
    /// Null when the table or the row is missing.
    /// </summary>
    public T getRow<T>(int table, int id) where T : GameTableRow
    {
        GameTable gameTable = getTable<GameTable>(table);
        return gameTable != null ? gameTable.getRow<T>(id) : null;
    }

    public T getRow<T>(eTable table, int id) where T : GameTableRow
    {
        return getRow<T>((int)table, id);
    }

    public float getCommonFloatValue(eCommon key)
    {
        return getRow<CommonRow>(eTable.Common, (int)key).value;
    }
}
