using System.IO;
using Newtonsoft.Json;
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
        m_root = parse(File.ReadAllText(filePath));
        return this;
    }

    /// <summary>
    /// Date-like strings stay strings; a plain JObject.Parse turns them into dates.
    /// </summary>
    private static JObject parse(string json)
    {
        return JObject.Load(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None });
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
        JObject root = exists() ? parse(File.ReadAllText(filePath)) : new JObject();
        root[key.ToString()] = JToken.FromObject(data);
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
        File.WriteAllText(filePath, root.ToString());
    }
}
