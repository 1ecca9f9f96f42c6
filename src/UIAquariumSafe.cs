/*
 * Shows the gold held in the current aquarium's safe and the countdown of its feeding schedule. It
 * also handles collecting that gold and restarting production, either after a rewarded ad or at
 * once for users without ads. Update reads the user's aquarium data every frame instead of waiting
 * for events, so the gold and timer text stay current. The timer and the feed action look up the
 * same scheduler work, keyed by the feeding schedule type and the current aquarium id. A missing
 * work entry means no countdown is running, and that is the only state in which feeding goes
 * ahead.
 */
using NLib;
using System;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

public class UIAquariumSafe : UIPanel
{
    /// <summary>
    /// Scheduler type id, passed together with the current aquarium id to look up this aquarium's
    /// running schedule work.
    /// </summary>
    private const int FishOutScheduleId = (int)eSchedulerType.Feeding;

    [SerializeField]
    private Text m_textGold;
    [SerializeField]
    private Text m_textFeedTime;
    [SerializeField]
    private GameObject m_objAdsFeedIcon;

    /// <summary>
    /// Asserts that the inspector references are set, since Update, refresh and the feed handler
    /// use them without null checks.
    /// </summary>
    private void Awake()
    {
        Console.assert(null != m_textGold);
        Console.assert(null != m_textFeedTime);
        Console.assert(null != m_objAdsFeedIcon);
    }

    public override void initialize()
    {
        base.initialize();
        // Applies the ads or no-ads layout once at setup; Update does not call refresh, so a later
        // change to isNoAds shows only after the next refresh.
        refresh();
    }

    private void Update()
    {
        // Re-read every frame, so gold added elsewhere shows without any notification.
        m_textGold.text = User.instance.userAquarium.getSafeGold(User.instance.userInfo.curAquariumId).longComma();
        refreshFeedTime();
    }

    private void refreshFeedTime()
    {
        var work = GameSchedulerManager.instance.GetScheduleWork(FishOutScheduleId, User.instance.userInfo.curAquariumId);
        // A running work entry shows its RemainingTime as minutes and seconds; with no entry the
        // feeding label takes the timer's place.
        if (null != work)
        {
            m_textFeedTime.text = TimeHelper.timeSpan_MMSS(work.RemainingTime);
        }
        else
        {
            m_textFeedTime.text = StringHelper.get(eString.Feeding);
        }
    }

    public void onAdsFeed()
    {
        // While schedule work exists the feed button does nothing, so the scheduler is revived
        // only when nothing is running.
        var work = GameSchedulerManager.instance.GetScheduleWork(FishOutScheduleId, User.instance.userInfo.curAquariumId);
        if (null != work)
        {
            return;
        }

        // An aquarium with no fish gets a toast and neither an ad nor a revive.
        if (User.instance.userAquarium.isFishEmpty(User.instance.userInfo.curAquariumId))
        {
            GameUIManager.instance.openToastWindow(StringHelper.get(eString.AquariumEmpty));
            return;
        }

        // Ad users must finish the ad: the revive runs only inside the callback when result is
        // true, so a skipped or failed ad changes nothing.
        if (User.instance.userInfo.isNoAds == false)
        {
            GameAdsManager.instance.showAds(eAdsSystem.AquariumFeed,
               (result) =>
               {
                   if (result == true)
                   {
                       // 광고보기 성공 + 보상 이벤트 로그 전송
                       FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardFeed");

                       // 생산 재가동
                       User.instance.userAquarium.reviveScheduler(User.instance.userInfo.curAquariumId);

                       // Refreshes the fish layout on the current aquarium scene so it matches the
                       // revived scheduler.
                       var scene = GameSceneManager.instance.getCurrentUI<UIAquariumScene>();
                       scene.uiAquariumSlots.aquariumFishLayoutGroup.refresh();

                       var effect = GamePoolManager.instance.pop<GameBasePool>(ePool.FeedEffect);
                       // Shown at the safe, so it leaves with the aquarium scene if that goes first.
                       effect.transform.SetParent(transform, false);
                   }
               });
        }
        else
        {
            // 생산 재가동
            User.instance.userAquarium.reviveScheduler(User.instance.userInfo.curAquariumId);

            // Same revive, layout refresh and effect steps as the ad callback, run at once for
            // no-ads users.
            var scene = GameSceneManager.instance.getCurrentUI<UIAquariumScene>();
            scene.uiAquariumSlots.aquariumFishLayoutGroup.refresh();

            var effect = GamePoolManager.instance.pop<GameBasePool>(ePool.FeedEffect);
            // With worldPositionStays false, the pooled effect keeps its local transform values
            // relative to this panel.
            effect.transform.SetParent(transform, false);
        }
    }

    public void onCollect()
    {
        var gold = User.instance.userAquarium.getSafeGold(User.instance.userInfo.curAquariumId);
        // Collects only when the safe holds gold, so an empty safe never produces the completion
        // toast.
        if (0 < gold)
        {
            User.instance.userAquarium.collectGold(User.instance.userInfo.curAquariumId);

            GameUIManager.instance.openToastWindow(StringHelper.get(eString.CollectComplete));
        }
    }

    /// <summary>
    /// Ad users see the ad icon next to the timer. No-ads users get the icon hidden and the timer
    /// text moved to anchored x = 0; this method never moves the text back.
    /// </summary>
    public override void refresh()
    {
        if (User.instance.userInfo.isNoAds == false)
        {
            m_objAdsFeedIcon.SetActive(true);
        }
        else
        {
            m_objAdsFeedIcon.SetActive(false);

            RectTransform rect = m_textFeedTime.GetComponent<RectTransform>();
            Vector2 pos = rect.anchoredPosition;
            pos.x = 0;
            rect.anchoredPosition = pos;
        }
    }
}
