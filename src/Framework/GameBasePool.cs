using UnityEngine;

/// <summary>
/// An object GamePoolManager hands out and takes back. poolKey names its pool: an ePool, or the
/// prefab it was made from.
/// </summary>
public class GameBasePool : MonoBehaviour
{
    private object m_poolKey;

    public object poolKey
        => m_poolKey;

    public void setPoolKey(object key)
    {
        m_poolKey = key;
    }
}
