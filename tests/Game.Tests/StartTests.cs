/*
 * Drives the first start of the game through the cartoon, the intro tutorials and the tutorial
 * skip window, and checks the HUD parts that each stage reveals. GameRun.startNew gives a new
 * player at the cartoon and startPlayer a player already playing. Time moves only through
 * GameRun.seconds and StandIn frames, and Escape comes from StandIn.pressKey. assertHud reads
 * three groups of HUD objects that the intro switches on in order.
 */
using System.Linq;
using NLib;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void startRunsTheScenesToPlayAndTheHudShowsCarryAndLevels()
    {
        GameRun.startPlayer();

        var screen = GameRun.screen;
        Assert.Contains("0/" + User.instance.userStatus.maxCarry, screen);
        Assert.Equal(3, screen.Count(line => line == "Lv 1"));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void firstStartPlaysTheCartoonThenTheIntroUntilTheSkipWindowSkipsItAll()
    {
        PlayScene play = GameRun.startNew();
        UICartoon cartoon = Object.FindObjectOfType<UICartoon>();
        Assert.Equal(PlayStateMachine.eCase.Cartoon, play.playStateMachine.curCase);

        cartoon.onSkip();
        // 2.2 s covers the cartoon's closing after the skip; by then it is destroyed, hence the
        // Unity null compare, and the shown flag is set.
        GameRun.seconds(2.2f);
        Assert.True(cartoon == null);
        Assert.True(User.instance.userInfo.isShowCartoon);
        Assert.Equal(PlayStateMachine.eCase.Intro, play.playStateMachine.curCase);
        Assert.True(play.uiPlayScene.mainCanvas.enabled);
        Assert.Equal(TutorialManager.IntroTutorialId, TutorialManager.instance.current.id);
        assertHud(play, false, false, false);

        StandIn.pressKey(KeyCode.Escape);
        StandIn.frame();
        UITutorialSkipWindow skip = GameRun.window<UITutorialSkipWindow>();
        Assert.Equal(0f, Time.timeScale);
        GameRun.seconds(0.5f);
        skip.onSkip();
        // The map's flight, then the first daily gift is offered.
        Assert.True(GameRun.until(() => GameRun.window<UIDailyReserveWindow>() != null, 30f));

        Assert.Equal(1f, Time.timeScale);
        Assert.Null(TutorialManager.instance.current);
        Assert.True(User.instance.userTutorial.isCompleted(700));
        Assert.Equal(PlayStateMachine.eCase.Play, play.playStateMachine.curCase);
        assertHud(play, true, true, true);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void cartoonIgnoresEscapeForTwoSecondsThenEscapeSkipsIt()
    {
        PlayScene play = GameRun.startNew();
        UICartoon cartoon = Object.FindObjectOfType<UICartoon>();
        // Escape at 1.5 s falls in the first two seconds and is ignored, so 4 s in the cartoon is
        // still running and not yet marked shown.
        GameRun.seconds(1.5f);
        StandIn.pressKey(KeyCode.Escape);
        GameRun.seconds(2.5f);
        Assert.False(cartoon == null);
        Assert.False(User.instance.userInfo.isShowCartoon);
        Assert.Equal(PlayStateMachine.eCase.Cartoon, play.playStateMachine.curCase);

        StandIn.pressKey(KeyCode.Escape);
        StandIn.frame();
        // The second Escape marks the cartoon shown in the same frame and turns its skip button
        // off; the cartoon is gone 2.1 s later.
        Assert.True(User.instance.userInfo.isShowCartoon);
        Assert.False(GameRun.get<UnityEngine.UI.Button>(cartoon, "m_btnSkip").interactable);
        GameRun.seconds(2.1f);
        Assert.True(cartoon == null);
        Assert.Equal(PlayStateMachine.eCase.Intro, play.playStateMachine.curCase);
    }

    [Fact]
    public void introTutorialsUnlockTheFishingButtonThenTheWindowButtonsThenTheTopPanel()
    {
        PlayScene play = startIntro();
        assertHud(play, false, false, false);

        // At 2.1 s tutorial 10 is current and only the fishing button is on.
        GameRun.seconds(2.1f);
        Assert.Equal(10, TutorialManager.instance.current.id);
        assertHud(play, true, false, false);

        TutorialManager.instance.onTrigger(eTutorialTrigger.Cast);
        TutorialManager.instance.onTrigger(eTutorialTrigger.Catch);
        // The step after Cast and Catch takes between 2.9 and 3.1 s: nothing changes at 2.9 s, and
        // 0.2 s later the side-scroll tutorial is current with the window buttons on.
        GameRun.seconds(2.9f);
        assertHud(play, true, false, false);
        GameRun.seconds(0.2f);
        Assert.Equal((int)eTutorialKey.Tutorial_SideScroll_End, TutorialManager.instance.current.id);
        assertHud(play, true, true, false);

        // A press held half a second at the right edge of the screen completes the side-scroll
        // tutorial and shows the top panel; three frames let the change take effect.
        Input.mousePosition = new Vector3(Screen.width, 0f, 0f);
        play.uiPlayScene.uiMoveTouchPanel.onPointerDown();
        GameRun.seconds(0.5f);
        play.uiPlayScene.uiMoveTouchPanel.onPointerUp();
        StandIn.frames(3);
        Assert.True(User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End));
        assertHud(play, true, true, true);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void tutorialSkipWindowStopsTimeWhileOpenAndKeepsAPauseMadeBeforeIt()
    {
        startIntro();
        Tutorial tutorial = TutorialManager.instance.current;
        StandIn.pressKey(KeyCode.Escape);
        StandIn.frame();
        // The back key during the opening fade leaves the window alone.
        StandIn.pressKey(KeyCode.Escape);
        // Three seconds later time is still stopped and the tutorial is hidden at alpha 0, yet it
        // is still the current one.
        GameRun.seconds(3f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, tutorial.GetComponent<CanvasGroup>().alpha);
        Assert.Same(tutorial, TutorialManager.instance.current);

        GameRun.window<UITutorialSkipWindow>().onClose();
        // Closing without skipping undoes both: time runs again and the same tutorial shows, while
        // tutorial 300 stays incomplete.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, tutorial.GetComponent<CanvasGroup>().alpha);
        GameRun.seconds(2.1f);
        Assert.Equal(10, TutorialManager.instance.current.id);
        Assert.False(User.instance.userTutorial.isCompleted(300));

        // Time is paused before the window opens; after the skip the window leaves the scale it
        // found, 0, instead of setting 1.
        Time.timeScale = 0f;
        TutorialManager.instance.current.onSkip();
        GameRun.seconds(0.5f);
        GameRun.window<UITutorialSkipWindow>().onSkip();
        GameRun.seconds(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(GameRun.window<UITutorialSkipWindow>());
        Assert.True(TutorialManager.instance.isIntroCompleted());
    }

    /// <summary>
    /// A new player past the cartoon, restarted: the intro runs from tutorial 5.
    /// </summary>
    private static PlayScene startIntro()
    {
        GameRun.startNew();
        // Marking the cartoon shown before restarting on the same folder makes the restart open
        // straight into the intro.
        User.instance.userInfo.isShowCartoon = true;
        PlayScene play = GameRun.start(GameRun.folder);
        Assert.Equal(TutorialManager.IntroTutorialId, TutorialManager.instance.current.id);
        return play;
    }

    private static void assertHud(PlayScene play, bool fishing, bool windowButtons, bool top)
    {
        UIPlayScene ui = play.uiPlayScene;
        Assert.Equal(fishing, ui.uiPlayBottom.uiPlayFishingButton.gameObject.activeSelf);
        Assert.Equal(windowButtons, GameRun.get<GameObject>(ui.uiPlayBottom, "m_objWindowButtons").activeSelf);
        Assert.Equal(top, ui.uiPlayTop.uiPlayInfo.gameObject.activeSelf);
        Assert.Equal(top, ui.uiPlayTop.uiQuestMiniLayoutGroup.gameObject.activeSelf);
        Assert.Equal(top, ui.uiMoveGuide.gameObject.activeSelf);
    }
}
