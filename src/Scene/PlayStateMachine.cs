using System;
using System.Globalization;
using NLib;
using UnityEngine;
using Console = NLib.Console;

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
            // The gift does not open over a cast.
            if (GameUIManager.instance.windowCount == 0 && m_playScene.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle)
            {
                offerDailyReserve();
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
    /// The daily gift not yet taken: the first one at once, a reserved one once its time has come.
    /// Taken (isGetReward) with nothing booked, as when the game closed before the offer to book
    /// the next one: that offer.
    /// </summary>
    private void offerDailyReserve()
    {
        UserDailyReserve dailyReserve = User.instance.userDailyReserve;
        if (dailyReserve.isGetReward)
        {
            GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Reserve);
        }
        else if (string.IsNullOrEmpty(dailyReserve.reserveEndTime))
        {
            GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.AcquireFirst);
        }
        else if (DateTime.Parse(dailyReserve.reserveEndTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) <= DateTime.Now)
        {
            GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Acquire);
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
            // It closes itself when the flight ends, with its callback, so a touch or the back key
            // does not.
            GameUIManager.instance.openObserveMapWindow(new UIGameWindowCreateData { useBlockTouchToClose = false, useBlockEscapeKey = true });
            m_playScene.uiPlayScene.uiPlayBottom.refreshMarker();
        }
    }
}
