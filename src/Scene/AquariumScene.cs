using NLib;
using UnityEngine;

/// <summary>
/// The aquarium scene: its UI (slots, safe, collect tutorial), the fish shown in the tank, and the
/// window messages it acts on. UIAquariumScene.onExit leads back to Play.
/// </summary>
public class AquariumScene : GameScene
{
    [SerializeField] private UIAquariumScene m_uiAquariumScene;
    [SerializeField] private GameObject m_objBlur;

    private AquariumMapManager m_mapMgr = new AquariumMapManager();

    public override eScene sceneType { get { return eScene.Aquarium; } }
    protected override UIScene uiScene { get { return m_uiAquariumScene; } }

    public AquariumMapManager mapMgr { get { return m_mapMgr; } }

    protected override void Awake()
    {
        base.Awake();
        Console.assert(m_objBlur != null);
    }

    protected override void Start()
    {
        m_mapMgr.initialize(User.instance.userInfo.curAquariumId);
        base.Start();
        m_objBlur.SetActive(false);
    }

    public override void onMsg(GameMsg msg)
    {
        if (msg is MsgUISetActiveMainPanel)
        {
            MsgUISetActiveMainPanel setActiveMainPanel = (MsgUISetActiveMainPanel)msg;
            m_uiAquariumScene.setActiveMainPanel(setActiveMainPanel.active, setActiveMainPanel.isFade);
        }
        else if (msg is MsgSetActiveBlur)
        {
            m_objBlur.SetActive(((MsgSetActiveBlur)msg).active);
        }
        else
        {
            base.onMsg(msg);
        }
    }
}
