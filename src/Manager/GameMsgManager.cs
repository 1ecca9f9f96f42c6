using System.Collections.Generic;
using NLib;

/// <summary>
/// Queues messages and hands them, on the manager's next Update, to the current scene. The yes/no
/// message opens the message window here instead.
/// </summary>
public class GameMsgManager : MonoSingleton<GameMsgManager>
{
    private List<GameMsg> m_queue = new List<GameMsg>();

    public void addMsg(GameMsg msg)
    {
        m_queue.Add(msg);
    }

    private void Update()
    {
        if (m_queue.Count == 0)
        {
            return;
        }

        // Messages added while these are handled wait for the next frame.
        List<GameMsg> sending = m_queue;
        m_queue = new List<GameMsg>();
        for (int i = 0; i < sending.Count; i++)
        {
            handleMsg(sending[i]);
        }
    }

    private void handleMsg(GameMsg msg)
    {
        MsgYesNoMessageWindow yesNo = msg as MsgYesNoMessageWindow;
        if (yesNo != null)
        {
            GameUIManager.instance.openMessageWindow(UIMessageWindow.eType.YesNo, yesNo.desc,
                yesNo.yesCallback, yesNo.noCallback, yesNo.closeCallback);
            return;
        }

        GameScene scene = GameSceneManager.instance.currentScene;
        if (scene != null)
        {
            scene.onMsg(msg);
        }
    }
}
