/*
 * Result window shown after a fish is caught. initialize fills in the name, price and crew bonus
 * from the fish and crew tables, picks which tutorial to run, and records the fish id in the quest
 * data. The player then either carries the fish or uses it as bait. Each button closes the window
 * with its own callback. Both callbacks may show an ad, queue the respawn and disappear-effect
 * messages, and play the flap sound. Each ends in either the one-time quest-complete toast or the
 * one-time review prompt.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UISuccessWindow : UIGameWindow
{
    [SerializeField]
    private UIFishLayoutGroupItem m_fishLayoutGroupItem = null;
    [SerializeField]
    private Text m_textName = null;
    [SerializeField]
    private Text m_textPrice = null;
    [SerializeField]
    private Text m_textBonusPrice = null;
    [SerializeField]
    private RectTransform m_rectCarryButton = null;
    [SerializeField]
    private RectTransform m_rectUseBaitButton = null;

    /// <summary>
    /// Fish table id read from the create data; the close callbacks and the bait tip window use it
    /// later.
    /// </summary>
    private int m_tableId = 0;

    private void Awake()
    {
        Console.assert(m_textName != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_fishLayoutGroupItem != null);
        Console.assert(m_textBonusPrice != null);
        Console.assert(m_rectCarryButton != null);
        Console.assert(m_rectUseBaitButton != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // Until the CaughtObtain tutorial is completed, the bait button is hidden and the carry
        // button is moved to x = 0, keeping its y, so it sits alone in the centre; that tutorial
        // then runs. Otherwise the CaughtQuest tutorial runs instead.
        if (false == NonMonoSingleton<User>.instance.userTutorial.isCompleted(eTutorialKey.CaughtObtain))
        {
            m_rectUseBaitButton.gameObject.SetActive(false);
            m_rectCarryButton.anchoredPosition = new Vector2(0.0f, m_rectCarryButton.anchoredPosition.y);

            NonMonoSingleton<TutorialManager>.instance.runTutorial(eTutorialKey.CaughtObtain);
        }
        else
        {
            NonMonoSingleton<TutorialManager>.instance.runTutorial(eTutorialKey.CaughtQuest);
        }

        // The create data is expected to be a UISuccessWindowCreateData; its id is read with no
        // type check.
        UISuccessWindowCreateData successWindowCreateData = createData as UISuccessWindowCreateData;
        m_tableId = successWindowCreateData.tableId;
        // Only positive ids are looked up in the fish table; zero or a negative id leaves the
        // texts as they were and logs an error.
        if (0 < m_tableId)
        {
            FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_tableId);
            m_textName.text = StringHelper.get(fishRow.nameId);
            m_textPrice.text = ExtensionHelper.intComma(fishRow.price);

            CrewRow crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, NonMonoSingleton<User>.instance.userCrew.equipId);
            // A crew bonus rate of zero or below clears the bonus text rather than showing +0.
            if (crewRow.goldBonusRate <= 0.0f)
            {
                m_textBonusPrice.text = string.Empty;
            }
            else
            {
                // The cast truncates: a price of 155 with a rate of 0.1 gives 15.5, shown as +15.
                int bonusPrice = (int)(fishRow.price * crewRow.goldBonusRate);
                m_textBonusPrice.text = string.Format("+{0}", ExtensionHelper.intComma(bonusPrice));
            }

            // The fish icon item gets its own create data carrying the same table id.
            UIFishLayoutGroupItemCreateData itemCreateData = new UIFishLayoutGroupItemCreateData();
            itemCreateData.tableId = successWindowCreateData.tableId;
            m_fishLayoutGroupItem.initialize(itemCreateData);
        }
        else
        {
            Console.error("Unmatched table Id : " + m_tableId);
        }

        NonMonoSingleton<User>.instance.userQuest.addFishId(m_tableId);
    }

    /// <summary>
    /// The caught-fish achievement is updated only once the opening fade has finished.
    /// </summary>
    protected override void onFadeOpenDone()
    {
        MonoSingleton<GameSocialManager>.instance.setAchievementCaughtFishCount();
    }

    /// <summary>
    /// Carry button handler: the carry work runs in the close callback, after the window has
    /// closed.
    /// </summary>
    public void onCarray()
    {
        onClose(onCloseCallbackByCarry);
    }

    public void onUseBait()
    {
        onClose(onCloseCallbackByUseBait);
    }

    /// <summary>
    /// Shows the fishing-success ad once the success counter is at 20 or more; below that it does
    /// nothing.
    /// </summary>
    private void showAds()
    {
        int fishingSuccessCount = NonMonoSingleton<User>.instance.userInfo.fishingSuccessCount;
        if (20 <= fishingSuccessCount)
        {
            MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.FishingSuccess, (result) =>
            {
                // The counter is reset inside the ad callback, whatever result the ad reports, so
                // the next ad needs the counter to climb back to 20.
                NonMonoSingleton<User>.instance.userInfo.fishingSuccessCount = 0;
            });
        }
    }

    /// <summary>
    /// Carry path: the respawn message is queued, then the fish id is added to the carried fish and
    /// the bait size is reset.
    /// </summary>
    private void onCloseCallbackByCarry()
    {
        showAds();

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRespawnHangedFish());

        NonMonoSingleton<User>.instance.userCarry.addFish(m_tableId);
        NonMonoSingleton<User>.instance.userStatus.resetBaitSize();

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        MonoSingleton<SoundManager>.instance.play(eResource.SeFishFlap, SoundType.SE, 0.0f, 0.0f, false, (int)eSoundContext.UI);

        // A completed Normal or Hard quest leads to the quest toast; the review prompt is tried
        // only when neither quest is complete.
        if (NonMonoSingleton<User>.instance.userQuest.isCompleted(eQuestSlot.Normal) ||
        NonMonoSingleton<User>.instance.userQuest.isCompleted(eQuestSlot.Hard))
        {
            openQuestCompleteToast();
        }
        else
        {
            openReviewWindow();
        }
    }

    /// <summary>
    /// Bait path: the hooked fish's size becomes the new bait size instead of the fish being
    /// carried.
    /// </summary>
    private void onCloseCallbackByUseBait()
    {
        showAds();

        FishHook fishHook = MonoSingleton<GameSceneManager>.instance.getCurrentScene<PlayScene>().fishingMgr.player.fishHook;
        // The size is read from the hook before MsgRespawnHangedFish is queued. With no fish on
        // the hook, the bait size stays as it was.
        if (null != fishHook.hangedFish)
        {
            NonMonoSingleton<User>.instance.userStatus.eBaitSize = fishHook.hangedFish.eSizeType;
            Console.trace("Bait Size : " + NonMonoSingleton<User>.instance.userStatus.eBaitSize.ToString());
        }

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRespawnHangedFish());

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        MonoSingleton<SoundManager>.instance.play(eResource.SeFishFlap, SoundType.SE, 0.0f, 0.0f, false, (int)eSoundContext.UI);

        // The toast text names the grade of the bait size just set. The quest-toast or review
        // choice sits in the toast's close callback, so it runs only after this toast has closed.
        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.SuccessUpgradeBaitGrade, eStringGrade.get((int)NonMonoSingleton<User>.instance.userStatus.eBaitSize)),
            () =>
            {
                if (NonMonoSingleton<User>.instance.userQuest.isCompleted(eQuestSlot.Normal) ||
                NonMonoSingleton<User>.instance.userQuest.isCompleted(eQuestSlot.Hard))
                {
                    openQuestCompleteToast();
                }
                else
                {
                    openReviewWindow();
                }
            });
    }

    private void openQuestCompleteToast()
    {
        // The isShowedToast flag limits the quest-complete toast, with its light vibration, to one
        // showing while the flag stays true.
        if (false == NonMonoSingleton<User>.instance.userQuest.isShowedToast)
        {
            VibrationManager.triggerLightImpact();
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgQuestComplete));
            NonMonoSingleton<User>.instance.userQuest.isShowedToast = true;
        }
    }

    /// <summary>
    /// Opens the bait tip window for the fish shown in this window.
    /// </summary>
    public void onOpenBaitTipWindow()
    {
        UIBaitTipWindowCreateData createData = new UIBaitTipWindowCreateData();
        createData.fishTableId = m_tableId;

        MonoSingleton<GameUIManager>.instance.openBaitTipWindow(createData);
    }

    private void openReviewWindow()
    {
        // The review window is asked for at most once. It opens only when it has not been asked
        // before and at least two fish have been caught (caughtFishCount above 1), and the flag is
        // set before the window opens.
        if (false == NonMonoSingleton<User>.instance.userInfo.isAskReview &&
                1 < NonMonoSingleton<User>.instance.userInfo.caughtFishCount)
        {
            NonMonoSingleton<User>.instance.userInfo.isAskReview = true;
            MonoSingleton<GameUIManager>.instance.openReviewWindow(new UIGameWindowCreateData());
        }
    }
}
