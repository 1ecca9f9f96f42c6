/// <summary>
/// itemPrefabIndex picks the group's item prefab the item is made from.
/// </summary>
public class UILayoutGroupItemCreateData
{
    public int itemPrefabIndex;
}
