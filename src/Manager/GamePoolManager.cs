using System.Collections.Generic;
using NLib;

/// <summary>
/// Hidden objects kept for reuse, by pool key (an ePool, or the prefab a layout item was made
/// from). push hides an object and keeps it; pop shows one again.
/// </summary>
public class GamePoolManager : MonoSingleton<GamePoolManager>
{
    private readonly Dictionary<object, Stack<GameBasePool>> m_pools = new Dictionary<object, Stack<GameBasePool>>();

    /// <summary>
    /// A kept object of the pool, or a new one made from "Pool/{pool}" under this manager.
    /// </summary>
    public T pop<T>(ePool pool) where T : GameBasePool
    {
        T obj = tryPop<T>(pool);
        if (obj != null)
        {
            return obj;
        }

        obj = ResourceManager.instance.instantiate<T>("Pool/" + pool, transform);
        if (obj != null)
        {
            obj.setPoolKey(pool);
        }
        return obj;
    }

    /// <summary>
    /// A kept object of the pool, shown again, or null when the pool has none.
    /// </summary>
    public T tryPop<T>(object key) where T : GameBasePool
    {
        Stack<GameBasePool> stack;
        if (!m_pools.TryGetValue(key, out stack))
        {
            return null;
        }

        while (0 < stack.Count)
        {
            T obj = stack.Pop() as T;
            // Objects destroyed while kept (with their window or scene) are dropped.
            if (obj != null)
            {
                obj.gameObject.SetActive(true);
                return obj;
            }
        }
        return null;
    }

    public void push(GameBasePool obj)
    {
        Stack<GameBasePool> stack;
        if (!m_pools.TryGetValue(obj.poolKey, out stack))
        {
            stack = new Stack<GameBasePool>();
            m_pools.Add(obj.poolKey, stack);
        }

        obj.gameObject.SetActive(false);
        if (!stack.Contains(obj))
        {
            stack.Push(obj);
        }
    }
}
