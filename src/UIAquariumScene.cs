/*
 * Root UI of the aquarium scene. It sets up its slot and top panels, starts the area title, and
 * runs a tutorial when the aquarium already has fish. It can show or hide the main canvas, with or
 * without a fade, and can leave for the play scene. Other panels reach the slots, the top panel
 * and the canvas through its getters; the safe panel uses uiAquariumSlots to refresh the fish
 * layout after feeding.
 */
using DG.Tweening;
using NLib;
using UnityEngine;

public class UIAquariumScene : UIScene
{
    /// <summary>
    /// Tutorial id started from initialize once the current aquarium holds at least one fish.
    /// </summary>
    private const int NormalCollectTutorialId = 600;

    [SerializeField]
    private Canvas m_mainCanvas;
    [SerializeField]
    private UIAquariumSlots m_uiAquariumSlots;
    [SerializeField]
    private UIAreaTitle m_uiAreaTitle;
    [SerializeField]
    private UIAquariumTop m_uiAquariumTop;

    public UIAquariumTop uiAquariumTop { get { return m_uiAquariumTop; } }
    public UIAquariumSlots uiAquariumSlots { get { return m_uiAquariumSlots; } }
    public Canvas mainCanvas { get { return m_mainCanvas; } }

    /// <summary>
    /// Asserts that the inspector references are set, since initialize and setActiveMainPanel use
    /// them directly.
    /// </summary>
    private void Awake()
    {
        Console.assert(null != m_uiAquariumSlots);
        Console.assert(null != m_uiAreaTitle);
        Console.assert(null != m_mainCanvas);
        Console.assert(null != m_uiAquariumTop);
    }

    public override void initialize()
    {
        base.initialize();

        m_uiAquariumSlots.initialize();
        m_uiAquariumTop.initialize();

        m_uiAreaTitle.run(eAreaType.Aquarium);

        // 노말 물고기 가 하나라도 생성되어 있는 경우면 타이머 튜토리얼 을 봤을 것 이다.
        if (0 < User.instance.userAquarium.getFishcount(User.instance.userInfo.curAquariumId))
        {
            TutorialManager.instance.runTutorial(NormalCollectTutorialId, false);
        }
    }

    /// <summary>
    /// Four cases: active with fade enables the canvas and fades it 0 to 1 over 0.2 s; inactive
    /// with fade fades it 1 to 0 and disables it afterwards; with no fade the enabled flag is set
    /// at once, whatever active is.
    /// </summary>
    public void setActiveMainPanel(bool active, bool isFade)
    {
        if (active && isFade)
        {
            // The canvas is enabled before the tween starts, otherwise the fade-in would run on a
            // canvas that draws nothing.
            mainCanvas.enabled = true;
            TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 0.0f, 1.0f, 0.2f, false, Ease.Linear);
        }
        else if (false == active && isFade)
        {
            // The fade-out runs on the main canvas object, like the fade-in. The canvas is disabled
            // only after the fade ends.
            TweenHelper.fadeCanvasGroup(mainCanvas.gameObject, 1.0f, 0.0f, 0.2f, false, Ease.Linear,
                null,
                () =>
                {
                    mainCanvas.enabled = false;
                });
        }
        else
        {
            mainCanvas.enabled = active;
        }
    }

    /// <summary>
    /// Builds a loading container holding one item that loads the Play scene with default load
    /// data, then starts it; the container performs the scene change.
    /// </summary>
    public void onExit()
    {
        var container = new GameSceneLoadingContainer();
        var loadScene = new GameLoadingItemLoadScene(eScene.Play, new GameLoadSceneData());
        container.add(loadScene);

        container.start();
    }
}
