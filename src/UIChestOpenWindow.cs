/*
 * Plays a chest-opening effect. initialize stores the chest type and close callback, blurs the
 * background and hides the main panel through messages, and gives the chest mesh a silver or gold
 * material. onEnd closes the window at once and passes on the stored callback.
 */
using NLib;
using UnityEngine;

public class UIChestOpenWindowCreateData : UIGameWindowCreateData
{
    public eChest chestType;
}

public class UIChestOpenWindow : UIGameWindow
{
    [SerializeField]
    private Animator                m_animator;

    [SerializeField]
    private SkinnedMeshRenderer     m_meshRenderer;
    [SerializeField]
    private Material                m_matSilver;
    [SerializeField]
    private Material                m_matGold;

    private System.Action m_closeCallback;

    private eChest m_chestType;

    private void Awake()
    {
        Console.assert(m_animator != null);

        Console.assert(m_meshRenderer != null);
        Console.assert(m_matGold != null);
        Console.assert(m_matSilver != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var data = createData as UIChestOpenWindowCreateData;
        m_chestType = data.chestType;
        m_closeCallback     = data.closeCallback;

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetActiveBlur(true));
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUISetActiveMainPanel(false));

        // Any other chest type keeps the mesh's current material.
        if (m_chestType == eChest.Silver)
        {
            m_meshRenderer.material = m_matSilver;
        }
        else if (m_chestType == eChest.Gold)
        {
            m_meshRenderer.material = m_matGold;
        }
    }

    // 연출 끝났을때
    public void onEnd()
    {
        // Closing immediately hands the stored callback to the base window's close.
        onCloseImmediate(m_closeCallback);
    }
}
