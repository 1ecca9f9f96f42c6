/*
 * Drives the aquarium's fish-slot panel: it slides and fades the panel in or out, shows either an
 * expand button or a max marker depending on whether the current aquarium has reached its slot
 * limit, and runs the purchase flow for one more slot. initialize sets up the fish layout group
 * and then the button state, and refresh repeats both after a slot is added. The expand flow looks
 * up a price row by the current slot count, then opens a buy window. That window pays with gold or
 * with a rewarded ad before the slot is added.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using NLib;
using DG.Tweening;
using Console = NLib.Console;

public class UIAquariumSlots : NLib.UIPanel
{
    [SerializeField] private RectTransform m_panel;
    [SerializeField] private GameObject m_objExpand;
    [SerializeField] private GameObject m_objMax;
    [SerializeField] private UIAquariumFishLayoutGroup m_aquariumFishLayoutGroup;
    [SerializeField] private RectTransform m_rectTriangle;
    /// <summary>
    /// True while the panel is slid down; it starts false, so the first onShowOrHide call hides the
    /// panel.
    /// </summary>
    bool m_isHide;

    public UIAquariumFishLayoutGroup aquariumFishLayoutGroup => m_aquariumFishLayoutGroup;
    void Awake()
    {
        Console.assert(m_panel != null);
        Console.assert(m_objExpand != null);
        Console.assert(m_objMax != null);
        Console.assert(m_aquariumFishLayoutGroup != null);
        Console.assert(m_rectTriangle != null);
    }

    public override void initialize()
    {
        base.initialize();

        m_aquariumFishLayoutGroup.initialize(new UILayoutGroupCreateData());

        refreshButton();
    }

    public void onShowOrHide()
    {
        // Each call toggles the state. When hidden, the panel moves from one panel height below,
        // (0, -sizeDelta.y), back to zero, fading between 0.5 and 1, and the triangle turns to -90
        // degrees; the else branch runs the reverse and turns it to -270. For a 300-unit tall
        // panel the hidden offset is (0, -300). The flag flips at once, not when the tween ends.
        if(m_isHide)
        {
            TweenHelper.moveRectTransform(m_panel, new Vector2(0, m_panel.sizeDelta.y *-1), Vector2.zero, 0.5f, false, Ease.OutQuad);
            TweenHelper.fadeCanvasGroup(m_panel.gameObject, 0.5f, 1, 0.5f, false, Ease.OutQuad);

            m_rectTriangle.rotation = Quaternion.Euler(0, 0, -90);
            m_isHide = false;
        }
        else
        {
            TweenHelper.moveRectTransform(m_panel, Vector2.zero, new Vector2(0, m_panel.sizeDelta.y * -1), 0.5f, false, Ease.OutQuad);
            TweenHelper.fadeCanvasGroup(m_panel.gameObject, 1, 0.5f, 0.5f, false, Ease.OutQuad);

            m_rectTriangle.rotation = Quaternion.Euler(0, 0, -270);
            m_isHide = true;
        }
    }

    /// <summary>
    /// Exactly one of the expand button and the max marker is shown, chosen by the slot limit of
    /// the aquarium currently selected in the user info.
    /// </summary>
    private void refreshButton()
    {
        int aquariumId = User.instance.userInfo.curAquariumId;
        if (User.instance.userAquarium.isMaxSlot(aquariumId))
        {
            m_objExpand.SetActive(false);
            m_objMax.SetActive(true);
        }
        else
        {
            m_objExpand.SetActive(true);
            m_objMax.SetActive(false);
        }
    }
    public override void refresh()
    {
        refreshButton();
        m_aquariumFishLayoutGroup.refresh();
    }

    public void onExpandSlot()
    {
        int curAquariumId = User.instance.userInfo.curAquariumId;
        if (!User.instance.userAquarium.isMaxSlot(curAquariumId))
        {
            // The current slot count is the row key, so the price comes from the row for that
            // count; with 4 slots, row 4 is read.
            var slotRow = GameTableManager.instance.getRow<AquariumSlotRow>(eTable.AquariumSlot, User.instance.userAquarium.getSlotCount(curAquariumId));
            var createData = new UIBuyWindowCreateData();
            createData.price = slotRow.price;
            createData.desc = StringHelper.get(eString.AskExpandSlot);

            // Only the Gold and Ads price types attach a callback; any other type opens the buy
            // window with neither callback set.
            if (slotRow.priceType == ePriceType.Gold)
            {
                createData.yesCallback = (window) =>
                {
                    // Gold is checked again when the player confirms. The slot is added before the
                    // gold is taken, then refresh updates the button and the layout, so an
                    // aquarium that is now full shows the max marker.
                    if (User.instance.userCurrency.canDecreaseGold(slotRow.price))
                    {
                        User.instance.userAquarium.addSlot(curAquariumId);
                        User.instance.userCurrency.decreaseGold(slotRow.price);
                        refresh();
                        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Slot)));
                        window.onCloseImmediate();
                    }
                    else
                    {
                        // The amount passed on is the absolute gap between price and held gold; a
                        // price of 500 with 320 gold gives 180.
                        MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow((Math.Abs(slotRow.price - User.instance.userCurrency.gold)));
                    }
                };
            }
            else if (slotRow.priceType == ePriceType.Ads)
            {
                createData.adsCallback = (window) =>
                {
                    MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.ExpandAquariumSlot, (bool result) =>
                    {
                        // A false result adds no slot and leaves the window open.
                        if (result == true)
                        {
                            FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardExpandAquariumSlot");
                            User.instance.userAquarium.addSlot(curAquariumId);
                            refresh();
                            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Slot)));
                            window.onCloseImmediate();
                        }
                    });
                };
            }

            MonoSingleton<GameUIManager>.instance.openBuyWindow(createData);
        }
    }
}
