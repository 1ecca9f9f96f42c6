/*
 * Play-screen info panel that shows how much the user carries against the carry capacity, as text
 * and as a fill gauge, and opens either the shop on its decoration tab or the carry window.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using NLib;
using Console = NLib.Console;

public class UIPlayInfo : NLib.UIPanel
{
    [SerializeField] Image m_carryGauge;
    [SerializeField] Text m_carryText;

    public override void initialize()
    {
        base.initialize();

        Console.assert(m_carryGauge != null);
        Console.assert(m_carryText != null);
        
        refresh();
    }

    public override void refresh()
    {
        base.refresh();

        refreshCarry();
    }

    public void refreshCarry()
    { 
        m_carryText.text = $"{User.instance.userCarry.count}/{User.instance.userStatus.maxCarry}";
        // The fill is count divided by capacity in float, so 15 of 20 gives 0.75, while the text
        // above shows "15/20".
        m_carryGauge.fillAmount = (float)User.instance.userCarry.count / User.instance.userStatus.maxCarry;
    }

    public void onOpenShopWindow()
    {
        var createData = new UIShopWindowCreateData();
        createData.tabId = (int)eShopTab.Decoration;
        MonoSingleton<GameUIManager>.instance.openShopWindow(createData);
    }
    
    public void onOpenCarryWindow()
    {
        MonoSingleton<GameUIManager>.instance.openCarryWindow(new UIGameWindowCreateData());
    }
}
