/// <summary>
/// The hook: how deep it is, how deep the cast sends it, and the fish hanging on it.
/// </summary>
public class FishHook
{
    private float m_depth;
    private float m_castDepth;
    private HangedFish m_hangedFish;

    public float depth { get { return m_depth; } set { m_depth = value; } }
    public float castDepth { get { return m_castDepth; } }
    public HangedFish hangedFish { get { return m_hangedFish; } }

    public void cast(float castDepth)
    {
        m_castDepth = castDepth;
        m_depth = 0f;
        m_hangedFish = null;
    }

    public void hang(FishRow fishRow)
    {
        m_hangedFish = new HangedFish(fishRow);
    }

    public void clear()
    {
        m_depth = 0f;
        m_castDepth = 0f;
        m_hangedFish = null;
    }
}
