using UnityEngine;

/// <summary>
/// A box-shaped trigger area: the port around x 0 and the boat, whose box moves with the player.
/// </summary>
public class AreaTrigger
{
    private Vector3 m_center;
    private Vector3 m_size;

    public AreaTrigger(Vector3 center, Vector3 size)
    {
        m_center = center;
        m_size = size;
    }

    public Vector3 center { get { return m_center; } set { m_center = value; } }
    public Bounds bounds { get { return new Bounds(m_center, m_size); } }
}
