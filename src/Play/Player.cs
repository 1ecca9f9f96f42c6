using UnityEngine;

/// <summary>
/// The player's boat on the sea: moves along x between 0 and moveEndPosX, carries the boat's
/// trigger and the hook, and the camera dummy follows it. pauseTwenner stops all of that motion
/// (the observe-map flight moves the camera meanwhile) until resumeTwenner.
/// </summary>
public class Player
{
    private static readonly Vector3 BoatSize = new Vector3(4f, 2f, 2f);
    private static readonly Vector3 CameraOffset = new Vector3(0f, 2f, -10f);

    private Vector3 m_position;
    private Transform m_defaultCameraDummy;
    private AreaTrigger m_boat;
    private FishHook m_fishHook = new FishHook();
    private float m_moveEndPosX;
    private bool m_isPaused;

    public Player(float moveEndPosX)
    {
        m_moveEndPosX = moveEndPosX;
        m_defaultCameraDummy = new GameObject("DefaultCameraDummy").transform;
        m_defaultCameraDummy.position = CameraOffset;
        m_boat = new AreaTrigger(Vector3.zero, BoatSize);
    }

    public Vector3 position { get { return m_position; } }
    public float moveEndPosX { get { return m_moveEndPosX; } }
    public AreaTrigger boat { get { return m_boat; } }
    public FishHook fishHook { get { return m_fishHook; } }
    public Transform defaultCameraDummy { get { return m_defaultCameraDummy; } }
    public bool isPaused { get { return m_isPaused; } }

    public void pauseTwenner()
    {
        m_isPaused = true;
    }

    public void resumeTwenner()
    {
        m_isPaused = false;
    }

    /// <summary>
    /// Moves by dx, held between 0 and moveEndPosX; false when paused or already at that end.
    /// </summary>
    public bool move(float dx)
    {
        if (m_isPaused)
        {
            return false;
        }
        float x = System.Math.Max(0f, System.Math.Min(m_position.x + dx, m_moveEndPosX));
        if (x == m_position.x)
        {
            return false;
        }
        m_position.x = x;
        m_boat.center = m_position;
        m_defaultCameraDummy.position = new Vector3(x + CameraOffset.x, CameraOffset.y, CameraOffset.z);
        return true;
    }
}
