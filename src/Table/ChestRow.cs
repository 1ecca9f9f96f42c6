public class ChestRow : GameTableRow
{
    public int nameId;
    public eChestType chestType;
    public int rewardId;
    public string openSpriteName;
    public int notificatorPrefabIndex;
}
