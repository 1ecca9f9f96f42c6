using UnityEngine;
using UnityEngine.UI;
using NLib;
using DG.Tweening;

public class UIPlayTop : UIPanel
{
    [SerializeField] UIPlayInfo m_uiPlayInfo;
    [SerializeField] UIPlayChestNotificator m_uiPlayChestNotificator;
    [SerializeField] UIEquippedOptionItemLayoutGroup m_uiEquippedOptionItemLayoutGroup;
    [SerializeField] UIQuestMiniLayoutGroup m_uiQuestMiniLayoutGroup;
    [SerializeField] Button m_btnOption;
    [SerializeField] CanvasGroup m_fishingPanelCanvasGroup;

    public UIEquippedOptionItemLayoutGroup uiEquippedOptionItemLayoutGroup { get { return m_uiEquippedOptionItemLayoutGroup; } }
    public UIPlayInfo uiPlayInfo { get { return m_uiPlayInfo; } }
    public UIPlayChestNotificator uiPlayChestNotificator { get { return m_uiPlayChestNotificator; } }
    public UIQuestMiniLayoutGroup uiQuestMiniLayoutGroup { get { return m_uiQuestMiniLayoutGroup; } }

    void Awake()
    {
        Console.assert(m_uiPlayInfo != null);
        Console.assert(m_uiPlayChestNotificator != null);
        Console.assert(m_uiEquippedOptionItemLayoutGroup != null);
        Console.assert(m_btnOption != null);
        Console.assert(m_fishingPanelCanvasGroup != null);
        Console.assert(m_uiQuestMiniLayoutGroup != null);
    }

    public override void initialize()
    {
        base.initialize();
        m_uiPlayInfo.initialize();
        m_uiPlayChestNotificator.initialize(new UILayoutGroupCreateData());
        m_uiEquippedOptionItemLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiQuestMiniLayoutGroup.initialize(new UILayoutGroupCreateData());
        // Until the side-scroll tutorial is completed, the whole top panel starts hidden with no
        // fade.
        if (false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            setActivePanel(false, false);
        }
    }

    public void onOpenOptionWindow()
    {
        GameUIManager.instance.openOptionWindow(new UIOptionWindowCreateData());
    }

    /// <summary>
    /// Fades the whole panel's CanvasGroup. Children are activated before a fade-in and deactivated
    /// only after a fade-out completes.
    /// </summary>
    public void setActivePanel(bool active, bool isFade, float fadeTime = 0.2f)
    {
        if(active && isFade)
        {
            m_btnOption.gameObject.SetActive(true);
            m_uiPlayInfo.gameObject.SetActive(true);
            m_uiPlayChestNotificator.gameObject.SetActive(true);
            m_uiQuestMiniLayoutGroup.gameObject.SetActive(true);
            TweenHelper.fadeCanvasGroup(GetComponent<CanvasGroup>(), 0f, 1f, fadeTime);
        }
        else if(false == active && isFade)
        {
            TweenHelper.fadeCanvasGroup(GetComponent<CanvasGroup>(), 1f, 0f, fadeTime, false, Ease.Linear, null, () => {
                m_btnOption.gameObject.SetActive(false);
                m_uiPlayInfo.gameObject.SetActive(false);
                m_uiPlayChestNotificator.gameObject.SetActive(false);
                m_uiQuestMiniLayoutGroup.gameObject.SetActive(false);
            });
        }
        else
        {
            m_btnOption.gameObject.SetActive(active);
            m_uiPlayInfo.gameObject.SetActive(active);
            m_uiPlayChestNotificator.gameObject.SetActive(active);
            m_uiQuestMiniLayoutGroup.gameObject.SetActive(active);
        }
        // This check runs last, so the play info stays hidden before the tutorial is completed,
        // whichever branch ran.
        if (false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            m_uiPlayInfo.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fades only the fishing sub-panel. The chest notifier stays visible and only its
    /// interactivity changes.
    /// </summary>
    public void setActivePanelByFishing(bool active, bool isFade, float fadeTime = 0.2f)
    {
        if(active && isFade)
        {
            m_uiPlayInfo.gameObject.SetActive(true);
            m_uiPlayChestNotificator.interactable(true, isFade);
            TweenHelper.fadeCanvasGroup(m_fishingPanelCanvasGroup, 0f, 1f, fadeTime);
        }
        else if(false == active && isFade)
        {
            TweenHelper.fadeCanvasGroup(m_fishingPanelCanvasGroup, 1f, 0f, fadeTime, false, Ease.Linear, null, () => {
                m_uiPlayInfo.gameObject.SetActive(false);
            });
            // This is called right away and not in the fade callback, so the chest notifier stops
            // taking input while the fade runs.
            m_uiPlayChestNotificator.interactable(false, isFade);
        }
        else
        {
            m_uiPlayInfo.gameObject.SetActive(active);
            m_uiPlayChestNotificator.interactable(active, false);
        }
        if (false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            m_uiPlayInfo.gameObject.SetActive(false);
        }
    }
}
