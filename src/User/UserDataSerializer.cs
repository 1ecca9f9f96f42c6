using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The save file: one JSON object holding each part's data under its eUserDataKey name.
/// A part writes its key with save() after each change; load() reads the whole file for
/// User.deserialize.
/// </summary>
public class UserDataSerializer
{
    private JObject m_root = new JObject();

    public static string filePath { get { return Path.Combine(Application.persistentDataPath, "user.json"); } }

    public static bool exists()
    {
        return File.Exists(filePath);
    }

    public UserDataSerializer load()
    {
        m_root = JObject.Parse(File.ReadAllText(filePath));
        return this;
    }

    /// <summary>
    /// Null when the file holds nothing under the key; the part then keeps its defaults.
    /// </summary>
    public TData getData<TData, TDataInner>(eUserDataKey key)
        where TData : UserData<TDataInner>, new()
        where TDataInner : class, new()
    {
        JToken token = m_root[key.ToString()];
        if (token == null)
        {
            return null;
        }

        TData result = new TData();
        result.data = token.ToObject<TDataInner>();
        return result;
    }

    public static void save(eUserDataKey key, object data)
    {
        JObject root = exists() ? JObject.Parse(File.ReadAllText(filePath)) : new JObject();
        root[key.ToString()] = JToken.FromObject(data);
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
        File.WriteAllText(filePath, root.ToString());
    }
}
