using UnityEngine;
using UnityEngine.UI;
using NLib;
using DG.Tweening;

public class UIPlayScene : UIScene
{
    [SerializeField] Canvas m_mainCanvas;
    [SerializeField] UIPlayTop m_uiPlayTop;
    [SerializeField] UIPlayBottom m_uiPlayBottom;
    [SerializeField] RectTransform m_gainItemHolder;
    [SerializeField] RectTransform m_triggerTextHolder;
    [SerializeField] UIPlayCastingPowerGauge m_uiPlayCastingPowerGauge;
    [SerializeField] UITouchPanel m_uiMoveTouchPanel;
    [SerializeField] UIWaterDepth m_uiWaterDepth;
    [SerializeField] UITitle m_uiTitle;
    [SerializeField] UIAreaTitle m_uiAreaTitle;
    [SerializeField] UITipWordBubble m_uiTipWordBubble;
    [SerializeField] UIMoveGuide m_uiMoveGuide;

    public Canvas mainCanvas { get { return m_mainCanvas; } }
    public UIPlayCastingPowerGauge uiPlayCastingPowerGauge { get { return m_uiPlayCastingPowerGauge; } }
    public UIPlayBottom uiPlayBottom { get { return m_uiPlayBottom; } }
    public UIPlayTop uiPlayTop { get { return m_uiPlayTop; } }
    public UITouchPanel uiMoveTouchPanel { get { return m_uiMoveTouchPanel; } }
    public UIWaterDepth uiWaterDepth { get { return m_uiWaterDepth; } }
    public UITitle uiTitle { get { return m_uiTitle; } }
    public UIAreaTitle uiAreaTitle { get { return m_uiAreaTitle; } }
    public UIMoveGuide uiMoveGuide { get { return m_uiMoveGuide; } }
    public RectTransform gainItemHolder { get { return m_gainItemHolder; } }
    public RectTransform triggerTextHolder { get { return m_triggerTextHolder; } }

    void Awake()
    {
        Console.assert(m_mainCanvas != null);
        Console.assert(uiPlayCastingPowerGauge != null);
        Console.assert(m_uiPlayBottom != null);
        Console.assert(m_uiPlayTop != null);
        Console.assert(m_uiMoveTouchPanel != null);
        Console.assert(m_uiTitle != null);
        Console.assert(m_uiWaterDepth != null);
        Console.assert(m_uiAreaTitle != null);
        Console.assert(m_uiTipWordBubble != null);
        Console.assert(m_uiMoveGuide != null);
        Console.assert(m_gainItemHolder != null);
        Console.assert(m_triggerTextHolder != null);
    }

    public override void initialize()
    {
        base.initialize();
        m_uiPlayTop.initialize();
        m_uiPlayBottom.initialize();
        setActiveMainPanel(false, false);
        m_uiWaterDepth.setActive(false);
        m_uiAreaTitle.setActive(false);
        uiPlayCastingPowerGauge.gameObject.SetActive(false);
        // Until the side-scroll tutorial is completed, the move guide starts hidden.
        if (false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            m_uiMoveGuide.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// With a fade, showing enables the canvas before fading in, and hiding disables it only after
    /// the fade-out finishes. Without a fade, the state is applied at once.
    /// </summary>
    public void setActiveMainPanel(bool active, bool isFade)
    {
        if (active && isFade)
        {
            mainCanvas.enabled = true;
            m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(true);
            TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 0f, 1f, 0.2f);
        }
        else if (!active && isFade)
        {
            // The canvas stays enabled during the fade-out. It is turned off in the completion
            // callback so the fade stays visible.
            TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 1f, 0f, 0.2f, false, Ease.Linear, null, () => {
                mainCanvas.enabled = false;
                m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(false);
            });
        }
        else
        {
            mainCanvas.enabled = active;
            m_uiPlayBottom.uiPlayFishingButton.setActiveEffect(active);
        }
    }
    /// <summary>
    /// Used for moving: it toggles the fishing button as well as both panels, but not the tip
    /// bubble.
    /// </summary>
    public void setActiveMainPanelByMove(bool active, bool isFade)
    {
        m_uiPlayBottom.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiPlayBottom.uiPlayFishingButton.setActive(active);
        m_uiPlayTop.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiMoveGuide.gameObject.SetActive(active);
        // The tutorial check runs after the guide is set, so it overrides it. The guide stays
        // hidden until the side-scroll tutorial is done.
        if (false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            m_uiMoveGuide.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Used for fishing: it toggles the tip bubble instead of the fishing button.
    /// </summary>
    public void setActiveMainPanelByFishing(bool active, bool isFade)
    {
        m_uiPlayBottom.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiPlayTop.setActivePanelByFishing(active, isFade, 0.2f);
        m_uiTipWordBubble.gameObject.SetActive(active);
        m_uiMoveGuide.gameObject.SetActive(active);
        if(false == User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
        {
            m_uiMoveGuide.gameObject.SetActive(false);
        }
    }
    public void onOpenAquarium()
    {
        GameMsgManager.instance.addMsg(new MsgLoadScenePlayToAquarium());
    }
}
