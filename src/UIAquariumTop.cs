/*
 * Top panel of the aquarium screen: initialize sets up the embedded safe widget after the base
 * panel, and onOpenShop opens the shop window on its decoration tab.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using NLib;
using Console = NLib.Console;

public class UIAquariumTop : NLib.UIPanel
{
    [SerializeField] UIAquariumSafe m_uiAquariumSafe;

    public UIAquariumSafe uiAquariumSafe => m_uiAquariumSafe;

    void Awake()
    {
        Console.assert(m_uiAquariumSafe != null);
    }

    public override void initialize()
    {
        base.initialize();
        m_uiAquariumSafe.initialize();
    }

    public void onOpenShop()
    {
        var createData = new UIShopWindowCreateData();
        createData.tabId = (int)eShopTab.Decoration;
        MonoSingleton<GameUIManager>.instance.openShopWindow(createData);
    }
}
