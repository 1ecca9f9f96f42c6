using NLib;
using UnityEngine;

/// <summary>
/// The play scene's phases: Cartoon (a new player's first play), Intro (the intro tutorials, with
/// Escape offering to skip them) and Play.
/// </summary>
public class PlayStateMachine
{
    public enum eCase
    {
        None,
        Cartoon,
        Intro,
        Play,
    }

    private const string CartoonPath = "UI/Cartoon/UICartoon";

    private PlayScene m_playScene;
    private eCase m_curCase = eCase.None;

    public eCase curCase { get { return m_curCase; } }

    public PlayStateMachine(PlayScene playScene)
    {
        m_playScene = playScene;
    }

    public void change(eCase next)
    {
        eCase prev = m_curCase;
        if (prev == next)
        {
            return;
        }
        Console.trace("Play : " + prev + " -> " + next);
        m_curCase = next;

        switch (next)
        {
            case eCase.Cartoon:
                openCartoon();
                break;
            case eCase.Intro:
                showMainPanel(prev);
                NonMonoSingleton<TutorialManager>.instance.runTutorial(TutorialManager.IntroTutorialId, false);
                break;
            case eCase.Play:
                showMainPanel(prev);
                break;
        }
    }

    public void update()
    {
        if (m_curCase == eCase.Play)
        {
            // Once the windows are closed (the tutorial skip one, say).
            if (GameUIManager.instance.windowCount == 0)
            {
                observeNewMap();
            }
        }
        else if (m_curCase == eCase.Intro)
        {
            if (NonMonoSingleton<TutorialManager>.instance.isIntroCompleted())
            {
                change(eCase.Play);
            }
            else if (Input.GetKeyUp(KeyCode.Escape) && GameUIManager.instance.windowCount == 0)
            {
                GameUIManager.instance.openTutorialSkipWindow(new UIGameWindowCreateData());
            }
        }
    }

    private void openCartoon()
    {
        UICartoon cartoon = MonoSingleton<ResourceManager>.instance.instantiate<UICartoon>(CartoonPath, m_playScene.uiPlayScene.transform);
        cartoon.initialize();
        MonoSingleton<SoundManager>.instance.play(eResource.BgmCartoon, SoundType.BGM);
    }

    /// <summary>
    /// The HUD was kept hidden during the cartoon and comes in with the area title.
    /// </summary>
    private void showMainPanel(eCase prev)
    {
        if (prev == eCase.None || prev == eCase.Cartoon)
        {
            m_playScene.uiPlayScene.setActiveMainPanel(true, true);
            m_playScene.fishingMgr.runAreaTitle();
            m_playScene.uiPlayScene.uiMoveGuide.refresh();
        }
    }

    /// <summary>
    /// A map's first entry is marked and shown from the air (UIObserveMapWindow).
    /// </summary>
    private void observeNewMap()
    {
        int mapId = User.instance.userMap.curMapId;
        if (false == User.instance.userMap.isEntry(mapId))
        {
            User.instance.userMap.setEntry(mapId);
            GameUIManager.instance.openObserveMapWindow(new UIGameWindowCreateData());
            m_playScene.uiPlayScene.uiPlayBottom.refreshMarker();
        }
    }
}
