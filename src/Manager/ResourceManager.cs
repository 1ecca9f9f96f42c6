using System.Collections.Generic;
using NLib;
using UnityEngine;
using Console = NLib.Console;

/// <summary>
/// Loads from Resources and keeps what it loaded: sprites from "Sprite/{name}", numbered prefabs
/// from "Prefab/{resId}", and any path for the managers.
/// </summary>
public class ResourceManager : MonoSingleton<ResourceManager>
{
    private readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

    public Sprite getSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            Console.error("getSprite: no sprite name");
            return null;
        }
        return load<Sprite>("Sprite/" + name);
    }

    public Sprite getSprite(eSprite sprite)
    {
        return getSprite(sprite.ToString());
    }

    public T load<T>(string path) where T : Object
    {
        string cacheKey = typeof(T).Name + ":" + path;
        Object loaded;
        // A cached object destroyed since (a reset of the scene graph) is loaded again.
        if (m_loaded.TryGetValue(cacheKey, out loaded) && loaded != null)
        {
            return loaded as T;
        }

        T resource = Resources.Load<T>(path);
        if (resource == null)
        {
            Console.error("No resource " + path);
            return null;
        }

        m_loaded[cacheKey] = resource;
        return resource;
    }

    /// <summary>
    /// Makes the prefab at path under parent and gives its T.
    /// </summary>
    public T instantiate<T>(string path, Transform parent) where T : Component
    {
        GameObject prefab = load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }

        return Instantiate(prefab, parent).getOrAddComponent<T>();
    }

    public T instantiate<T>(int resId, Transform parent) where T : Component
    {
        return instantiate<T>("Prefab/" + resId, parent);
    }
}
