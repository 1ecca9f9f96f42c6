using System;
using System.Collections.Generic;
using System.Text;
using NLib;
using NLib.Constants;
using UnityEngine;

/// <summary>
/// Opens windows from "UI/Window/{Name}/{Name}" under a window canvas and keeps them on a stack
/// until their close takes them off. A new window's prevWindow is the top one unless the caller
/// gave one. The canvas belongs to the scene: a scene load destroys it with its windows.
/// </summary>
public class GameUIManager : MonoSingleton<GameUIManager>
{
    private readonly List<UIWindow> m_windows = new List<UIWindow>();
    private GameObject m_windowCanvas;

    /// <summary>
    /// Windows open, counting one whose closing fade still runs.
    /// </summary>
    public int windowCount
    {
        get
        {
            removeDestroyed();
            return m_windows.Count;
        }
    }

    public UIWindow topWindow
    {
        get
        {
            removeDestroyed();
            return 0 < m_windows.Count ? m_windows[m_windows.Count - 1] : null;
        }
    }

    private Transform windowCanvas
    {
        get
        {
            if (m_windowCanvas == null)
            {
                m_windowCanvas = new GameObject("UIWindowCanvas");
                m_windowCanvas.AddComponent<Canvas>();
            }
            return m_windowCanvas.transform;
        }
    }

    /// <summary>
    /// The back key (Escape) closes the top window unless it blocks the key or still fades.
    /// </summary>
    private void Update()
    {
        UIGameWindow window = topWindow as UIGameWindow;
        if (window != null && false == window.useBlockEscapeKey && false == window.isWindowTwenning && Input.GetKeyUp(KeyCode.Escape))
        {
            window.onClose();
        }
    }

    private void removeDestroyed()
    {
        m_windows.RemoveAll(window => window == null);
    }

    public bool isOpenedByPath(string path)
    {
        return getWindowByPath<UIWindow>(path) != null;
    }

    /// <summary>
    /// The topmost open window of that path, or null.
    /// </summary>
    public T getWindowByPath<T>(string path) where T : UIWindow
    {
        removeDestroyed();
        for (int i = m_windows.Count - 1; 0 <= i; i--)
        {
            if (WindowPath.get(m_windows[i].GetType().Name) == path)
            {
                return m_windows[i] as T;
            }
        }
        return null;
    }

    public T openWindow<T>(UIWindowCreateData createData) where T : UIWindow
    {
        string path = WindowPath.get(typeof(T).Name);
        UIGameWindow prevWindow = topWindow as UIGameWindow;

        T window = ResourceManager.instance.instantiate<T>(path, windowCanvas);
        if (window == null)
        {
            return null;
        }

        UIGameWindowCreateData gameWindowCreateData = createData as UIGameWindowCreateData;
        if (gameWindowCreateData != null && gameWindowCreateData.prevWindow == null)
        {
            gameWindowCreateData.prevWindow = prevWindow;
        }

        m_windows.Add(window);

        window.initialize(createData);
        return window;
    }

    /// <summary>
    /// Called by UIWindow when it closes or is destroyed.
    /// </summary>
    public void removeWindow(UIWindow window)
    {
        m_windows.Remove(window);
    }

    public UIToastWindow openToastWindow(string desc, Action closeCallback = null)
    {
        UIToastWindowCreateData createData = new UIToastWindowCreateData();
        createData.desc = desc;
        createData.closeCallback = closeCallback;
        return openWindow<UIToastWindow>(createData);
    }

    public UIGoldToastWindow openGoldToastWindow(string desc, long gold, Action closeCallback = null)
    {
        UIGoldToastWindowCreateData createData = new UIGoldToastWindowCreateData();
        createData.desc = desc;
        createData.gold = gold;
        createData.closeCallback = closeCallback;
        return openWindow<UIGoldToastWindow>(createData);
    }

    public UIImageToastWindow openImageToastWindow(string desc, string spriteName)
    {
        UIImageToastWindowCreateData createData = new UIImageToastWindowCreateData();
        createData.desc = desc;
        createData.spriteName = spriteName;
        return openWindow<UIImageToastWindow>(createData);
    }

    /// <summary>
    /// A text toast with one "acquired" line per gold or no-ads reward of the package.
    /// </summary>
    public UIToastWindow openPackageToastWindow(int rewardPackageId)
    {
        RewardPackageRow packageRow = GameTableManager.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardPackageId);
        StringBuilder desc = new StringBuilder();
        var enumerator = packageRow.getPackageEnumerator();
        while (enumerator.MoveNext())
        {
            RewardRow rewardRow = GameTableManager.instance.getRow<RewardRow>(eTable.Reward, enumerator.Current.rewardItemId);
            string reward = null;
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                reward = StringHelper.get(eString.Gold) + " " + rewardRow.maxCount.intComma();
            }
            else if (rewardRow.rewardType == eRewardType.NoAds)
            {
                reward = StringHelper.get(eString.NoAds);
            }

            if (reward != null)
            {
                if (0 < desc.Length)
                {
                    desc.AppendLine();
                }
                desc.Append(StringHelper.get(eString.MsgAcquire, reward));
            }
        }
        return openToastWindow(desc.ToString());
    }

    public UIMessageWindow openMessageWindow(UIMessageWindow.eType messageType, string desc, Action yesCallback, Action noCallback, Action closeCallback)
    {
        UIMessageWindowCreateData createData = new UIMessageWindowCreateData();
        createData.messageType = messageType;
        createData.desc = desc;
        createData.yesCallback = yesCallback;
        createData.noCallback = noCallback;
        createData.closeCallback = closeCallback;
        // A Toast message closes itself after a second.
        createData.closeToastDuration = 1f;
        return openWindow<UIMessageWindow>(createData);
    }

    public UINotEnoughGoldWindow openNotEnoughGoldWindow(long notEnoughGold)
    {
        UINotEnoughGoldWindowCreateData createData = new UINotEnoughGoldWindowCreateData();
        createData.notEnoughGold = notEnoughGold;
        return openWindow<UINotEnoughGoldWindow>(createData);
    }

    public UIDailyReserveWindow openDailyReserveWindow(UIDailyReserveWindow.eReserveType reserveType)
    {
        UIDailyReserveWindowCreateData createData = new UIDailyReserveWindowCreateData();
        createData.reserveType = reserveType;
        // The gift is taken or reserved through its buttons, not dismissed.
        createData.useBlockTouchToClose = false;
        createData.useBlockEscapeKey = true;
        return openWindow<UIDailyReserveWindow>(createData);
    }

    public UICarryWindow openCarryWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UICarryWindow>(createData);
    }

    /// <summary>
    /// The catch is kept or used as bait through its buttons, not dismissed.
    /// </summary>
    public UISuccessWindow openSuccessWindow(UISuccessWindowCreateData createData)
    {
        createData.useBlockTouchToClose = false;
        createData.useBlockEscapeKey = true;
        return openWindow<UISuccessWindow>(createData);
    }

    public UIFailedWindow openFailedWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UIFailedWindow>(createData);
    }

    public UIUpgradeWindow openUpgradeWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UIUpgradeWindow>(createData);
    }

    public UIShopWindow openShopWindow(UIShopWindowCreateData createData)
    {
        return openWindow<UIShopWindow>(createData);
    }

    public UIBookWindow openBookWindow(UIBookWindowCreateData createData)
    {
        return openWindow<UIBookWindow>(createData);
    }

    public UIBoxMenuWindow openBoxMenuWindow(UIBoxMenuWindowCreateData createData)
    {
        return openWindow<UIBoxMenuWindow>(createData);
    }

    public UIOptionWindow openOptionWindow(UIOptionWindowCreateData createData)
    {
        return openWindow<UIOptionWindow>(createData);
    }

    public UIReviewWindow openReviewWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UIReviewWindow>(createData);
    }

    public UISellWindow openSellWindow(UISellWindowCreateData createData)
    {
        return openWindow<UISellWindow>(createData);
    }

    public UIBuyWindow openBuyWindow(UIBuyWindowCreateData createData)
    {
        return openWindow<UIBuyWindow>(createData);
    }

    public UIBaitTipWindow openBaitTipWindow(UIBaitTipWindowCreateData createData)
    {
        return openWindow<UIBaitTipWindow>(createData);
    }

    public UIFishInfoWindow openFishInfoWindow(UIFishInfoWindowCreateData createData)
    {
        return openWindow<UIFishInfoWindow>(createData);
    }

    /// <summary>
    /// The open window hands on to its close callback only when its own animation ends, so neither
    /// a touch on its block nor the back key closes it; it turns the blur on, and the info window
    /// turns it off.
    /// </summary>
    public UIChestOpenWindow openChestOpenWindow(UIChestOpenWindowCreateData createData)
    {
        createData.useBlockTouchToClose = false;
        createData.useBlockEscapeKey = true;
        return openWindow<UIChestOpenWindow>(createData);
    }

    public UIChestInfoWindow openChestInfoWindow(UIChestInfoWindowCreateData createData)
    {
        createData.useBlur = true;
        return openWindow<UIChestInfoWindow>(createData);
    }

    public UIObserveMapWindow openObserveMapWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UIObserveMapWindow>(createData);
    }

    public UITutorialSkipWindow openTutorialSkipWindow(UIGameWindowCreateData createData)
    {
        return openWindow<UITutorialSkipWindow>(createData);
    }
}
