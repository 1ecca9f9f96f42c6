public class MapRow : GameTableRow
{
    public int mapNameId;
    public int observeMapPathResId;
    /// <summary>The far end of the sea the player can move to (x from 0).</summary>
    public float moveEndPosX;
}
