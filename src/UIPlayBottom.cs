/*
 * Bottom panel of the play screen: it shows the upgrade levels of rod, reel and fishing line,
 * toggles markers that flag something to act on (book, fishnet, shop, upgrades, aquarium), and
 * opens the related windows. Callers show or hide the whole panel, or only its window buttons,
 * with or without a fade. After each such change the window buttons are forced off again until the
 * window-buttons tutorial is complete. refreshMarker and refreshUpgradeLevel read the User
 * singleton each time, so they must be run again after the user's state changes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using NLib;
using Newtonsoft.Json.Linq;
using DG.Tweening;
using Console = NLib.Console;

public class UIPlayBottom : NLib.UIPanel
{
    [SerializeField] private GameObject m_bookMarker;
    [SerializeField] private GameObject m_shopMarker;
    [SerializeField] private GameObject m_fishnetMarker;
    [SerializeField] private GameObject m_rodMarker;
    [SerializeField] private GameObject m_reelMarker;
    [SerializeField] private GameObject m_fishLineMarker;
    [SerializeField] private GameObject m_aquariumMarker;
    [SerializeField] private Text m_textRodLevel;
    [SerializeField] private Text m_textReelLevel;
    [SerializeField] private Text m_textFishLineLevel;
    [SerializeField] private UIPlayFishingButton m_uiPlayFishingButton;
    [SerializeField] private GameObject m_objWindowButtons;
    [SerializeField] private GameObject m_objRestoreButton;
    [SerializeField] private RectTransform m_rectBottomLeft;
    
    public UIPlayFishingButton uiPlayFishingButton => m_uiPlayFishingButton;

    private void Awake()
    {
        Console.assert(m_textRodLevel != null);
        Console.assert(m_textReelLevel != null);
        Console.assert(m_textFishLineLevel != null);
        Console.assert(m_bookMarker != null);
        Console.assert(m_fishnetMarker != null);
        Console.assert(m_rodMarker != null);
        Console.assert(m_reelMarker != null);
        Console.assert(m_fishLineMarker != null);
        Console.assert(m_uiPlayFishingButton != null);
        Console.assert(m_objWindowButtons != null);
        Console.assert(m_objRestoreButton != null);
        Console.assert(m_rectBottomLeft != null);
        Console.assert(m_aquariumMarker != null);
        
        // Awake hides the restore button and pins the bottom-left group to x = 0, keeping its y,
        // before any initialize call.
        m_objRestoreButton.SetActive(false);
        var pos = m_rectBottomLeft.anchoredPosition;
        pos.x = 0;
        m_rectBottomLeft.anchoredPosition = pos;
    }

    public override void initialize()
    {
        base.initialize();
        
        m_uiPlayFishingButton.initialize();
        
        refreshMarker();
        refreshUpgradeLevel();

        // The window buttons stay hidden until the window-buttons tutorial is done; both setActive
        // methods apply this rule again.
        if (User.instance.userTutorial.isCompleted(TutorialManager.WindowButtonsTutorialId) == false)
        {
            m_objWindowButtons.SetActive(false);
        }
    }
    
    /// <summary>
    /// Fading in turns the fishing button and the window buttons on first, so the panel's fade from
    /// 0 to 1 shows them. Fading out turns them off only in the tween's completion callback, so
    /// they stay visible while the alpha drops. Without a fade, both are set directly.
    /// </summary>
    public void setActivePanel(bool active, bool isFade, float fadeTime = 0.2f)
    {
        if (active == true && isFade == true)
        {
            m_uiPlayFishingButton.setActive(true);
            m_objWindowButtons.SetActive(true);
            TweenHelper.fadeCanvasGroup(this.gameObject, 0, 1, fadeTime);
        }
        else if (active == false && isFade == true)
        {
            TweenHelper.fadeCanvasGroup(this.gameObject, 1, 0, fadeTime, complete: () =>
            {
                m_uiPlayFishingButton.setActive(false);
                m_objWindowButtons.SetActive(false);
            });
        }
        else
        {
            m_uiPlayFishingButton.setActive(active);
            m_objWindowButtons.SetActive(active);
        }

        // This check runs after the fade branches, so on a fade-in it hides the window buttons
        // again at once while the tutorial is incomplete.
        if (User.instance.userTutorial.isCompleted(TutorialManager.WindowButtonsTutorialId) == false)
        {
            m_objWindowButtons.SetActive(false);
        }
    }
    
    /// <summary>
    /// Same pattern as setActivePanel, but only for the window buttons, fading their own canvas
    /// group; the fishing button is left as it is.
    /// </summary>
    public void setActivePanelByFishing(bool active, bool isFade, float fadeTime = 0.2f)
    {
        if (active == true && isFade == true)
        {
            m_objWindowButtons.SetActive(true);
            TweenHelper.fadeCanvasGroup(m_objWindowButtons, 0, 1, fadeTime);
        }
        else if (active == false && isFade == true)
        {
            TweenHelper.fadeCanvasGroup(m_objWindowButtons, 1, 0, fadeTime, complete: () =>
            {
                m_objWindowButtons.SetActive(false);
            });
        }
        else
        {
            m_objWindowButtons.SetActive(active);
        }

        if (User.instance.userTutorial.isCompleted(TutorialManager.WindowButtonsTutorialId) == false)
        {
            m_objWindowButtons.SetActive(false);
        }
    }
    
    public void refreshUpgradeLevel()
    {
        // Each gear shows the localized max label at max level, and otherwise text such as "Lv 7"
        // for level 7.
        if (User.instance.userRod.isMaxLevel())
        {
            m_textRodLevel.text = StringHelper.get(eString.Max);
        }
        else
        {
            m_textRodLevel.text = $"Lv {User.instance.userRod.level.ToString()}";
        }
        
        if (User.instance.userReel.isMaxLevel())
        {
            m_textReelLevel.text = StringHelper.get(eString.Max);
        }
        else
        {
            m_textReelLevel.text = $"Lv {User.instance.userReel.level.ToString()}";
        }
        
        if (User.instance.userFishLine.isMaxLevel())
        {
            m_textFishLineLevel.text = StringHelper.get(eString.Max);
        }
        else
        {
            m_textFishLineLevel.text = $"Lv {User.instance.userFishLine.level.ToString()}";
        }
    }
    
    public void refreshMarker()
    {
        refreshBookMarker();
        refreshFishnetMarker();
        refreshShopMarker();
        refreshUpgradeMarker();
        refreshAquariumMarker();
    }
    
    /// <summary>
    /// The aquarium marker appears only when the current aquarium has fish and the speed-up
    /// scheduler has no work queued. If that scheduler is not found, the marker keeps its previous
    /// state.
    /// </summary>
    public void refreshAquariumMarker()
    {
        var isFishEmpty = User.instance.userAquarium.isFishEmpty(User.instance.userInfo.curAquariumId);
        
        if (isFishEmpty == false)
        {
            var scheduler = MonoSingleton<GameSchedulerManager>.instance.GetScheduler((int)eSchedulerType.SpeedUp);
            if (scheduler != null)
            {
                m_aquariumMarker.SetActive(scheduler.GetScheduleWorkCount() > 0 ? false : true);
            }
        }
        else
        {
            m_aquariumMarker.SetActive(false);
        }
    }
    
    public void refreshFishnetMarker()
    {
        var maxCarry = User.instance.userStatus.maxCarry;
        var curCount = User.instance.userCarry.count;
        // The fishnet marker shows once the carried count reaches or passes the carry capacity,
        // for example 20 of 20.
        if (maxCarry <= curCount)
        {
            m_fishnetMarker.SetActive(true);
        }
        else
        {
            m_fishnetMarker.SetActive(false);
        }
    }

    public void refreshBookMarker()
    {
        // The marker is first set from the normal or hard quest slot being completed; the map loop
        // below can only turn it on, never off.
        m_bookMarker.SetActive(User.instance.userQuest.isCompleted(eQuestSlot.Normal) || User.instance.userQuest.isCompleted(eQuestSlot.Hard) ? true : false);

        var enumerator = User.instance.userMap.getEnumerator();
        while (enumerator.MoveNext())
        {
            var value = enumerator.Current.Value;
            // A map entry that is acquired but not yet entered also turns the marker on, and the
            // loop stops at the first match.
            if (value.isAcquired && !value.isEntry)
            {
                m_bookMarker.SetActive(true);
                break;
            }
        }
    }
    
    public void refreshShopMarker()
    {
        // Shown when any of crew, boat or option item reports something that can be acquired.
        if (
                User.instance.userCrew.canAcquires()
            ||  User.instance.userBoat.canAcquires()
            ||  User.instance.userOptionItem.canAcquires()
            )
        {
            m_shopMarker.SetActive(true);
        }
        else
        {
            m_shopMarker.SetActive(false);
        }
    }
    
    public void refreshUpgradeMarker()
    {
        m_rodMarker.SetActive(User.instance.userRod.canUpgrade());
        m_reelMarker.SetActive(User.instance.userReel.canUpgrade());
        m_fishLineMarker.SetActive(User.instance.userFishLine.canUpgrade());
    }

    public void onOpenBookWindow()
    {
        MonoSingleton<GameUIManager>.instance.openBookWindow(new UIBookWindowCreateData());
    }
    
    public void onOpenCarryWindow()
    {
        MonoSingleton<GameUIManager>.instance.openCarryWindow(new UIGameWindowCreateData());
    }
    
    public void onOpenBoxMenuWindow()
    {
        MonoSingleton<GameUIManager>.instance.openBoxMenuWindow(new UIBoxMenuWindowCreateData());
    }
    
    public void onOpenShopWindow()
    {
        MonoSingleton<GameUIManager>.instance.openShopWindow(new UIShopWindowCreateData());
    }

    public void onRestore()
    {
    }
    
    /// <summary>
    /// Requests the move from play to aquarium by queuing a message on the game message manager
    /// instead of switching scenes here.
    /// </summary>
    public void onOpenAquarium()
    {
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgLoadScenePlayToAquarium());
    }
}
