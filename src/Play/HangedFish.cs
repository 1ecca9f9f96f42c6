/// <summary>
/// The fish on the hook: its Fish table row, read for the catch and for the bait it can become.
/// </summary>
public class HangedFish
{
    private FishRow m_fishRow;

    public HangedFish(FishRow fishRow)
    {
        m_fishRow = fishRow;
    }

    public int tableId { get { return m_fishRow.id; } }
    public int strength { get { return m_fishRow.strength; } }
    public eSizeType eSizeType { get { return m_fishRow.eSizeType; } }
}
