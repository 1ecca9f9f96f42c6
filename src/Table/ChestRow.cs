/// <summary>
/// Chest table row: its kind, its reward id and its closed and open sprite names.
/// </summary>
public class ChestRow : GameTableRow
{
    public int nameId;
    public eChestType chestType;
    public int rewardId;
    public string spriteName;
    public string openSpriteName;
    public int notificatorPrefabIndex;
}
