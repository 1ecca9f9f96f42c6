/// <summary>
/// Pools of GamePoolManager; each is made from the prefab "Pool/{name}".
/// </summary>
public enum ePool
{
    FeedEffect,
}
