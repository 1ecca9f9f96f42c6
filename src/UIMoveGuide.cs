using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIMoveGuide : MonoBehaviour
{
    [SerializeField] GameObject m_objRight;
    [SerializeField] GameObject m_objLeft;

    void Awake()
    {
        Console.assert(m_objRight != null);
        Console.assert(m_objLeft != null);
    }

    /// <summary>
    /// Shows arrows for the directions the player can still move. At x == 0 only the right arrow
    /// shows, at moveEndPosX only the left, and elsewhere both. The compare is exact float
    /// equality.
    /// </summary>
    public void refresh()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene))
        {
            Player player = playScene.fishingMgr.player;
            if(player.position.x == 0)
            {
                // Deactivating before reactivating restarts each arrow's animation.
                m_objLeft.SetActive(false);
                m_objRight.SetActive(false);
                m_objRight.SetActive(true);
            }
            else if(player.position.x == player.moveEndPosX)
            {
                m_objLeft.SetActive(false);
                m_objLeft.SetActive(true);
                m_objRight.SetActive(false);
            }
            else
            {
                m_objLeft.SetActive(false);
                m_objRight.SetActive(false);
                m_objLeft.SetActive(true);
                m_objRight.SetActive(true);
            }
        }
    }


}
