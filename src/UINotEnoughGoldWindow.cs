/*
 * Dialog shown when the player lacks gold. It states the shortfall, offers to open the shop's
 * Special tab, and offers a rewarded ad for free gold. The ad offer depends on a shop scheduler
 * entry keyed by ShopFreeGold. While that entry exists, the remaining cooldown is shown every
 * frame and the ad action does nothing. After a shown ad, a new entry is created with the table's
 * interval. The reward range text and the reward itself both come from the reward row linked from
 * the AdsSystem row.
 */
using NLib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UINotEnoughGoldWindowCreateData : UIGameWindowCreateData
{
    public long notEnoughGold;
}

public class UINotEnoughGoldWindow : UIGameWindow
{
    [SerializeField]
    private Text m_textAdsRemainTime;
    [SerializeField]
    private Text m_textReward;    
    [SerializeField]
    private Text m_textDesc;
    [SerializeField]
    private GameObject m_objAdsButton;

    private void Awake()
    {
        NLib.Console.assert(m_textAdsRemainTime != null);
        NLib.Console.assert(m_textReward != null);
        NLib.Console.assert(m_textDesc != null);
        NLib.Console.assert(m_objAdsButton != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UINotEnoughGoldWindowCreateData notEnoughGoldWindowCreateData
            = createData as UINotEnoughGoldWindowCreateData;

        // Two localized lines: the shortfall message formatted with notEnoughGold, then the shop
        // question on a new line.
        StringBuilder desc = new StringBuilder();
        desc.Append(StringHelper.get(eString.MsgNotEnoughGold, notEnoughGoldWindowCreateData.notEnoughGold));
        desc.AppendLine();
        desc.Append(StringHelper.get(eString.AskGoToShop));
        m_textDesc.text = desc.ToString();

        AdsSystemRow row = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsSystem.ShopFreeGold);
        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);
        // Example: minCount 100 and maxCount 500 show as "100 ~ 500".
        m_textReward.text = string.Format("{0} ~ {1}", rewardRow.minCount.intComma(), rewardRow.maxCount.intComma());

        // With no-ads, only the ad button is hidden. The reward range text is still filled.
        if (NonMonoSingleton<User>.instance.userInfo.isNoAds)
        {
            m_objAdsButton.SetActive(false);
        }
    }

    /// <summary>
    /// If no cooldown entry exists when the object becomes active, the text is cleared and no
    /// countdown coroutine starts.
    /// </summary>
    private void OnEnable()
    {
        ScheduleWork freeGoldScheduleWork
            = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold);

        if (freeGoldScheduleWork != null)
        {
            StartCoroutine(coUpdate());
        }
        else
        {
            m_textAdsRemainTime.text = string.Empty;
        }
    }

    /// <summary>
    /// Rewrites the remaining time as minutes and seconds every frame until the scheduler entry is
    /// gone, then clears the text once.
    /// </summary>
    private IEnumerator coUpdate()
    {
        while (true)
        {
            ScheduleWork freeGoldScheduleWork
                = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold);

            if (freeGoldScheduleWork == null)
            {
                break;
            }

            m_textAdsRemainTime.text = freeGoldScheduleWork.RemainingTime.timeSpan_MMSS();

            yield return null;
        }

        m_textAdsRemainTime.text = string.Empty;
    }

    public void onClickYes()
    {
        // If the shop is already open, only its tab changes. Otherwise a new shop window opens and
        // takes over this window's previous window.
        if (GameUIManager.instance.isOpenedByPath("UI/Window/UIShopWindow/UIShopWindow"))
        {
            UIShopWindow shopWindow = GameUIManager.instance.getWindowByPath<UIShopWindow>("UI/Window/UIShopWindow/UIShopWindow");
            shopWindow.setTab(eShopTab.Special);
        }
        else
        {
            UIShopWindowCreateData createData = new UIShopWindowCreateData();
            createData.tabId = (int)eShopTab.Special;
            createData.prevWindow = m_prevWindow;

            GameUIManager.instance.openShopWindow(createData);
            // Clearing m_prevWindow hands the previous window to the shop. Closing this window
            // then does not fade it back in, and the blur check treats it as absent.
            m_prevWindow = null;
        }

        onClose();
    }

    public void onAdsGold()
    {
        ScheduleWork freeGoldScheduleWork 
            = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold);

        // The ad is shown only when no cooldown entry exists. Otherwise the tap does nothing.
        if (freeGoldScheduleWork == null)
        {
            MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.ShopFreeGold, (bool isShowed) =>
            {
                // The window closes with no fade once the ad flow reports back, whether or not the
                // ad was shown.
                onCloseImmediate();
                if (isShowed)
                {
                    FirebaseAnalytics.logEvent(
                        "EventAds",
                        "AdsReward",
                        "AdsRewardShopFreeGold");

                    AdsSystemRow row
                        = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsSystem.ShopFreeGold);

                    RewardRow rewardRow
                        = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);

                    // The reward count is picked by SystemRandom.range between the row's minCount
                    // and maxCount.
                    int rewardCount = SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);

                    NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardCount);

                    float remainTime = row.intervalTime;

                    // Starts the cooldown now for intervalTime seconds and saves it. Example:
                    // intervalTime 600 shows 10:00 counting down the next time the window opens,
                    // and onAdsGold does nothing until the entry is gone.
                    MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold, System.DateTime.Now, TimeSpan.FromSeconds(remainTime), (int result) => { });
                    MonoSingleton<GameSchedulerManager>.instance.saveShopScheduler();

                    MonoSingleton<GameUIManager>.instance.openGoldToastWindow(
                        StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), rewardCount);
                }
            });
        }
    }
}
