/*
 * Shows the user's carried fish and lets them be sold for gold or moved to the current aquarium,
 * switching between a sell panel and a send panel with a short cross-fade. initialize sets up the
 * fish list, enters Sell mode and draws the gauges, the price and the aquarium marker. Selling
 * credits the carry price plus the equipped crew's gold bonus, empties the carry and posts a
 * refresh message. Away from the port, selling can also start a Shop cooldown, and while it runs
 * the plain sell button is replaced by an ad-based one. Update keeps that cooldown's countdown
 * text current.
 */
using DG.Tweening;
using NLib;
using System;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

public class UICarryWindow : UIGameWindow
{
    /// <summary>
    /// Selects which panel setMode shows; every initialize starts in Sell.
    /// </summary>
    public enum eMode
    {
        Sell,   // 판매
        Send,   // 이동(수조로)
    }

    /// <summary>
    /// Panel faded in for Sell mode; its two sell buttons are switched by refreshSellMode.
    /// </summary>
    [SerializeField]
    private GameObject  m_objSellPanel;
    /// <summary>
    /// Panel faded in for Send mode; it also holds the aquarium gauge that refreshGauge fills.
    /// </summary>
    [SerializeField]
    private GameObject  m_objSendPanel;

    // 판매모드 유아이
    [SerializeField]
    private Text    m_textCarryGauge;
    [SerializeField]
    private Image   m_imgCarryGauge;
    [SerializeField]
    private Text    m_textPrice;
    [SerializeField]
    private Text    m_textBonusPrice;
    [SerializeField]
    private Text    m_textEmpty;
    /// <summary>
    /// Whenever refreshSellMode sets the buttons, it activates exactly one of this and
    /// m_btnAdsSell.
    /// </summary>
    [SerializeField]
    private Button  m_btnSell;
    [SerializeField]
    private Button  m_btnAdsSell;
    /// <summary>
    /// Written every frame by Update from the cooldown's remaining time.
    /// </summary>
    [SerializeField]
    private Text    m_textRemainSell;

    // 이동모드 유아이
    [SerializeField]
    private Text    m_textSendCarryGauge;
    [SerializeField]
    private Image   m_imgSendCarryGauge;
    [SerializeField]
    private Text    m_textSendAquriumGauge;
    [SerializeField]
    private Image   m_imgSendAquariumGauge;

    [SerializeField]
    private UIFishLayoutGroup m_uiFishLayoutGroup;

    [SerializeField]
    private GameObject m_objAquariumMarker;

    // 현재 모드
    private eMode m_eMode;

    /// <summary>
    /// Checks every serialized reference at load, so a missing inspector link is reported before
    /// any window call uses it.
    /// </summary>
    private void Awake()
    {
        Console.assert(m_objSellPanel != null);
        Console.assert(m_objSendPanel != null);
        Console.assert(m_uiFishLayoutGroup != null);

        Console.assert(m_textCarryGauge != null);
        Console.assert(m_imgCarryGauge != null);
        Console.assert(m_textSendCarryGauge != null);
        Console.assert(m_imgSendCarryGauge != null);

        Console.assert(m_textSendAquriumGauge != null);
        Console.assert(m_imgSendAquariumGauge != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_textEmpty != null);

        Console.assert(m_btnSell != null);
        Console.assert(m_btnAdsSell != null);

        Console.assert(m_textBonusPrice != null);

        Console.assert(m_imgSendAquariumGauge != null);
        Console.assert(m_imgSendCarryGauge != null);

        Console.assert(m_objAquariumMarker != null);
        Console.assert(m_textRemainSell != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var createDataFishLayoutGroup = new UIFishLayoutGroupCreateData();
        createDataFishLayoutGroup.type = UIFishLayoutGroup.eType.Carry;
        // The fish list must be initialized with the Carry type first, because later calls
        // enumerate and clear its items.
        m_uiFishLayoutGroup.initialize(createDataFishLayoutGroup);

        // Entering Sell mode here also sets the sell buttons for the opening state.
        setMode(UICarryWindow.eMode.Sell);
        refresh();
        refreshMarker();

        // 튜토리얼 시작
        if (NonMonoSingleton<User>.instance.userCarry.count > 0)
        {
            // The tutorial is started only when the carry already holds at least one fish.
            NonMonoSingleton<TutorialManager>.instance.runTutorial(700, false);
        }
    }
    
    /// <summary>
    /// The aquarium marker shows only when the current aquarium holds fish and the SpeedUp scheduler
    /// has no pending work, so no timer is running. An empty aquarium always hides it.
    /// </summary>
    public void refreshMarker()
    {
        var isEmpty = NonMonoSingleton<User>.instance.userAquarium.isFishEmpty(NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        if(!isEmpty)
        {
            // 수조 비어있지 않으면 수조 스케줄러 찾아서 타이머 없을 때만 마커 출력
            var scheduler = MonoSingleton<GameSchedulerManager>.instance.GetScheduler((int)eSchedulerType.SpeedUp);
            // When no SpeedUp scheduler exists, the marker keeps whatever state it already had.
            if (null != scheduler)
            {
                m_objAquariumMarker.SetActive(scheduler.GetScheduleWorkCount() > 0 ? false : true);
            }
        }
        else
        {
            // 수조 비어있으면 마커 무조건 없고
            if (m_objAquariumMarker.activeSelf)
            {
                m_objAquariumMarker.SetActive(false);
            }
        }
    }

    // 모드 변경
    private void setMode(eMode mode)
    {
        m_eMode = mode;

        if (m_eMode == eMode.Sell)
        {
            // Both panels fade over 0.25 seconds. The incoming panel is set active through the
            // callback given before null, and the outgoing one is set inactive through the
            // callback given after it.
            TweenHelper.fadeCanvasGroup(m_objSellPanel, 0, 1, 0.25f, true, Ease.Linear,
            () =>
            {
                m_objSellPanel.SetActive(true);
            },
            null);

            TweenHelper.fadeCanvasGroup(m_objSendPanel, 1, 0, 0.25f, true, Ease.Linear,
            null,
            () =>
            {
                m_objSendPanel.SetActive(false);
            });

            // Only Sell mode re-evaluates the sell buttons; Send mode leaves them as they were.
            refreshSellMode();

        }
        else if (m_eMode == eMode.Send)
        {
            TweenHelper.fadeCanvasGroup(m_objSendPanel, 0, 1, 0.25f, true, Ease.Linear,
            () =>
            {
                m_objSendPanel.SetActive(true);
            },
            null);

            TweenHelper.fadeCanvasGroup(m_objSellPanel, 1, 0, 0.25f, true, Ease.Linear,
            null,
            () =>
            {
                m_objSellPanel.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Updates the ad-sell countdown every frame while a cooldown schedule (Shop, SellCarryFish)
    /// exists. With no-ads the label is never updated.
    /// </summary>
    void Update()
    {
        if (NonMonoSingleton<User>.instance.userInfo.isNoAds)
            return;

        // Once the schedule is gone, nothing is written, so the label keeps its last value.
        var scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.SellCarryFish);
        if (null != scheduleWork)
        {
            m_textRemainSell.text = TimeHelper.timeSpan_MMSS(scheduleWork.RemainingTime);
        }
    }

    /// <summary>
    /// Clears only the displayed fish items; the carry data itself is emptied by sell.
    /// </summary>
    public void removeItems()
    {
        m_uiFishLayoutGroup.removeAll();
    }

    private void sell()
    {
        var crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, NonMonoSingleton<User>.instance.userCrew.equipId);
        // The price must be read before sellFish empties the carry.
        var price = NonMonoSingleton<User>.instance.userCarry.getPrice();
        // The crew bonus is added to the base price and the sum is truncated to int. A price of
        // 1000 at goldBonusRate 0.1 pays 1100, and a price of 15 pays (int)16.5 = 16.
        price = (int)(price + price * crewRow.goldBonusRate);
        NonMonoSingleton<User>.instance.userCurrency.increaseGold(price);
        NonMonoSingleton<User>.instance.userCarry.sellFish();
        removeItems();
        // Other listeners learn of the emptied carry through this message; this window redraws
        // itself directly with refresh below.
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());

        refresh();
    }

    /// <summary>
    /// Sells only a non-empty carry, then decides whether to start the ad-sell cooldown. The
    /// cooldown is started only when ads are on, no such schedule exists yet, and the boat is not
    /// inside the port trigger.
    /// </summary>
    public void onSell()
    {
        if (NonMonoSingleton<User>.instance.userCarry.count > 0)
        {
            sell();

            // 광고 제거 상품 구매시 스케줄러 생성 안함
            if (NonMonoSingleton<User>.instance.userInfo.isNoAds)
                return;

            var scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.SellCarryFish);
            // An existing cooldown is left running, and the buttons are not refreshed on this
            // path.
            if (null != scheduleWork)
                return;

            // 선착장 판정
            PlayScene playScene;
            // Outside the Play scene the port test is skipped, and the cooldown is still created.
            if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
            {
                var portArea = playScene.fishingMgr.portAreaTrigger;
                var boat = playScene.fishingMgr.player.boat;

                // The boat counts as being at port when its bounds overlap the port trigger's
                // bounds.
                var isPort = portArea.bounds.Intersects(boat.bounds);

                if (isPort)
                    return;
            }

            AdsSystemRow adsSystemRow = NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, (int)eAdsSystem.SellCarryFish);
            if (null != adsSystemRow)
            {
                // The cooldown starts now and lasts the row's intervalTime in seconds; for
                // example, 300 gives five minutes. Its callback redraws the buttons only if this
                // window is still open.
                MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eSchedulerType.Shop, (int)eAdsSystem.SellCarryFish, DateTime.Now, TimeSpan.FromSeconds(adsSystemRow.intervalTime),
                 (result) =>
                 {
                     if (MonoSingleton<GameUIManager>.instance.isOpenedByPath("UI/Window/UICarryWindow/UICarryWindow") == true)
                     {
                         refreshSellMode();
                     }
                 },
                 false);
            }

            // A cooldown created just now has not ended, so this shows the ad button in place of
            // the sell button.
            refreshSellMode();
        }
    }

    /// <summary>
    /// Shows the plain sell button when ads are removed, when the boat is at port, or when the
    /// cooldown is absent or ended. Shows the ad button while the cooldown runs. Outside the Play
    /// scene with ads on, neither button is touched.
    /// </summary>
    private void refreshSellMode()
    {
        if (!NonMonoSingleton<User>.instance.userInfo.isNoAds)
        {
            // 선착장 판정
            PlayScene playScene;
            if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
            {
                var portArea = playScene.fishingMgr.portAreaTrigger;
                var boat = playScene.fishingMgr.player.boat;

                var isPort = portArea.bounds.Intersects(boat.bounds);
                if (isPort)
                {
                    m_btnSell.gameObject.SetActive(true);
                    m_btnAdsSell.gameObject.SetActive(false);
                }
                else
                {
                    // 1 . 선착장이 아닌 출항 중 일때
                    var scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.SellCarryFish);
                    if (null != scheduleWork)
                    {
                        if (scheduleWork.IsEnd)
                        {
                            // 광고 버튼 -> 판매 버튼
                            m_btnSell.gameObject.SetActive(true);
                            m_btnAdsSell.gameObject.SetActive(false);
                        }
                        else
                        {
                            // 판매 버튼 -> 광고 버튼
                            m_btnSell.gameObject.SetActive(false);
                            m_btnAdsSell.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // 2. 스케줄이 없을 때
                        // 판매버튼만.
                        m_btnSell.gameObject.SetActive(true);
                        m_btnAdsSell.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // 광고 제거상품 구매시
            // 무조건 항상 판매버튼만 출력
            m_btnSell.gameObject.SetActive(true);
            m_btnAdsSell.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A true ad result sells the carry without starting a new cooldown, and the sell buttons are
    /// not re-evaluated. A false result changes nothing.
    /// </summary>
    public void onAdsSell()
    {
        if (NonMonoSingleton<User>.instance.userCarry.count > 0)
        {
            MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.SellCarryFish, 
            (result) =>
            {
                if(result)
                {
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardFishnetSell");
                    sell();
                }
            });
        }
    }

    public void onSendAquarium()
    {
        // Each fish item is switched to its send-to-aquarium look before the panel swap. An empty
        // carry only shows a toast and stays in Sell mode.
        if (NonMonoSingleton<User>.instance.userCarry.count > 0)
        {
            var enumerator = m_uiFishLayoutGroup.getEnumerator();
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current as UIFishLayoutGroupItem;
                item.refreshByItemType(UIFishLayoutGroupItem.ItemType.SendAquarium);
            }

            setMode(eMode.Send);            
        }
        else
        {
            MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.FishnetEmpty));
        }
    }

    // 취소
    public void onCancel()
    {
        // Reverses onSendAquarium: items return to the fishnet look, and Sell mode re-evaluates
        // the sell buttons.
        var enumerator = m_uiFishLayoutGroup.getEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current as UIFishLayoutGroupItem;
            item.refreshByItemType(UIFishLayoutGroupItem.ItemType.Fishnet);
        }

        setMode(eMode.Sell);
    }

    // 수조화면 이동
    public void onOpenAquarium()
    {
        // The scene change is requested through a message rather than loaded here.
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgLoadScenePlayToAquarium());
    }

    public override void refresh()
    {
        base.refresh();

        refreshGauge();
        refreshPrice();

        if (NonMonoSingleton<User>.instance.userCarry.count <= 0)
        {
            m_textEmpty.gameObject.SetActive(true);
        }
        else
        {
            m_textEmpty.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Counts are read as floats so the fill ratio is not integer division: 3 fish of 10 gives
    /// "3/10" and fillAmount 0.3. The carry gauge is mirrored on both panels. The aquarium gauge,
    /// on the send panel only, uses the current aquarium's fish and slot counts.
    /// </summary>
    private void refreshGauge()
    {
        // 게이지
        float carryCount = NonMonoSingleton<User>.instance.userCarry.count;
        float carryMax = NonMonoSingleton<User>.instance.userStatus.maxCarry;

        m_textSendCarryGauge.text = m_textCarryGauge.text = String.Format("{0}/{1}", carryCount, carryMax);
        m_imgSendCarryGauge.fillAmount = m_imgCarryGauge.fillAmount = (carryCount / carryMax);

        // 수조 게이지
        float fishCount = NonMonoSingleton<User>.instance.userAquarium.getFishcount(NonMonoSingleton<User>.instance.userInfo.curAquariumId);
        float fishMax = NonMonoSingleton<User>.instance.userAquarium.getSlotCount(NonMonoSingleton<User>.instance.userInfo.curAquariumId);

        m_textSendAquriumGauge.text = String.Format("{0}/{1}", fishCount, fishMax);
        m_imgSendAquariumGauge.fillAmount = (fishCount / fishMax);
    }

    /// <summary>
    /// Shows the base price and the crew bonus separately. The bonus is truncated on its own, so a
    /// price of 15 at rate 0.1 shows +1. A zero bonus clears the label instead of showing +0.
    /// </summary>
    private void refreshPrice()
    {
        // 판매시 받을 수 있는 금액
        int price = NonMonoSingleton<User>.instance.userCarry.getPrice();
        m_textPrice.text = ExtensionHelper.intComma(price);

        var crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, NonMonoSingleton<User>.instance.userCrew.equipId);
        int bonusPrice = (int)(price * crewRow.goldBonusRate);

        if (bonusPrice <= 0)
        {
            m_textBonusPrice.text = string.Empty;
        }
        else
        {
            m_textBonusPrice.text = String.Format("+{0}", ExtensionHelper.intComma(bonusPrice));
        }
    }

    public override void onClose()
    {
        base.onClose();
    }
}
