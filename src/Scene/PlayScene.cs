/*
 * Runs the play scene each frame. Awake builds the state machine. Start initializes fishing with
 * the HUD, hides the blur and effect objects, and picks the first phase. Update steps the state
 * machine, then lets fishing run, and allows a start only outside the Cartoon phase while no
 * window is open. onMsg turns game messages into HUD refreshes, blur and effect toggles, a scene
 * load and phase changes, and passes any message it does not know to the base scene.
 */
using NLib;
using UnityEngine;

/// <summary>
/// The play scene: its HUD, the fishing play and the play phases (cartoon, intro, play); it acts
/// on the UI messages of the HUD and the windows.
/// </summary>
public class PlayScene : GameScene
{
    [SerializeField] private UIPlayScene m_uiPlayScene;
    [SerializeField] private GameObject m_objBlur;
    [SerializeField] private GameObject m_objDisappearEffect;

    /// <summary>
    /// Built together with the scene object, so fishingMgr is never null, even before Awake. Start
    /// initializes it with the HUD before base.Start runs.
    /// </summary>
    private FishingManager m_fishingMgr = new FishingManager();
    private PlayStateMachine m_playStateMachine;

    public override eScene sceneType { get { return eScene.Play; } }
    protected override UIScene uiScene { get { return m_uiPlayScene; } }

    public UIPlayScene uiPlayScene { get { return m_uiPlayScene; } }
    public FishingManager fishingMgr { get { return m_fishingMgr; } }
    public PlayStateMachine playStateMachine { get { return m_playStateMachine; } }

    protected override void Awake()
    {
        base.Awake();
        Console.assert(m_objBlur != null);
        Console.assert(m_objDisappearEffect != null);
        // Made in Awake so that it exists before Start picks the first phase.
        m_playStateMachine = new PlayStateMachine(this);
    }

    protected override void Start()
    {
        m_fishingMgr.initialize(m_uiPlayScene);
        base.Start();
        m_objBlur.SetActive(false);
        m_objDisappearEffect.SetActive(false);

        // The cartoon comes first until isShowCartoon is set, then the intro until the tutorial
        // reports it complete, then play. For example, a shown cartoon with an open intro gives
        // Intro.
        if (false == User.instance.userInfo.isShowCartoon)
        {
            m_playStateMachine.change(PlayStateMachine.eCase.Cartoon);
        }
        else if (false == NonMonoSingleton<TutorialManager>.instance.isIntroCompleted())
        {
            m_playStateMachine.change(PlayStateMachine.eCase.Intro);
        }
        else
        {
            m_playStateMachine.change(PlayStateMachine.eCase.Play);
        }
    }

    private void Update()
    {
        // The state machine steps first, so the check below sees this frame's phase.
        m_playStateMachine.update();
        bool canStart = m_playStateMachine.curCase != PlayStateMachine.eCase.Cartoon
            && GameUIManager.instance.windowCount == 0;
        m_fishingMgr.update(canStart);
    }

    public override void onMsg(GameMsg msg)
    {
        if (msg is MsgUISetActiveMainPanel)
        {
            MsgUISetActiveMainPanel setActiveMainPanel = (MsgUISetActiveMainPanel)msg;
            m_uiPlayScene.setActiveMainPanel(setActiveMainPanel.active, setActiveMainPanel.isFade);
        }
        else if (msg is MsgUIRefreshCarry)
        {
            m_uiPlayScene.uiPlayTop.uiPlayInfo.refreshCarry();
            m_uiPlayScene.uiPlayBottom.refreshMarker();
        }
        else if (msg is MsgUIRefreshCanAcquiresMarker)
        {
            m_uiPlayScene.uiPlayBottom.refreshMarker();
            m_uiPlayScene.uiPlayBottom.refreshUpgradeLevel();
            m_uiPlayScene.uiPlayTop.uiEquippedOptionItemLayoutGroup.refresh();
            // An equipped boat changes the net's size.
            m_uiPlayScene.uiPlayTop.uiPlayInfo.refreshCarry();
            // Also passed on after the HUD refresh, so the base scene handles it too.
            base.onMsg(msg);
        }
        else if (msg is MsgSetActiveBlur)
        {
            m_objBlur.SetActive(((MsgSetActiveBlur)msg).active);
        }
        else if (msg is MsgLoadScenePlayToAquarium)
        {
            // One scene-load step to the Aquarium scene, run by a new loading container.
            GameSceneLoadingContainer container = new GameSceneLoadingContainer();
            container.add(new GameLoadingItemLoadScene(eScene.Aquarium, new GameLoadSceneData()));
            container.start();
        }
        else if (msg is MsgPopDisappearEffect)
        {
            // Restarted where the boat is, so each pop plays from its start.
            m_objDisappearEffect.SetActive(false);
            m_objDisappearEffect.transform.position = m_fishingMgr.player.position;
            m_objDisappearEffect.SetActive(true);
        }
        else if (msg is MsgRespawnHangedFish)
        {
            m_fishingMgr.respawnHangedFish();
            m_uiPlayScene.uiPlayTop.uiPlayInfo.refreshCarry();
            m_uiPlayScene.uiPlayTop.uiQuestMiniLayoutGroup.refresh();
            m_uiPlayScene.uiPlayBottom.refreshMarker();
        }
        else if (msg is MsgSetPlayState)
        {
            m_playStateMachine.change(((MsgSetPlayState)msg).playState);
        }
        else
        {
            base.onMsg(msg);
        }
    }
}
