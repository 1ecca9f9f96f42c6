/*
 * Xunit tests drive the fishing play scene through its own UI handlers and check the user's saved
 * state, the open windows and the text on screen. Each test starts a game through GameRun, presses
 * the fishing button or move panel with pointer events, and lets time pass with StandIn.frames or
 * GameRun.seconds. The helpers build on one another: keep and failKeepingTheBait both start with
 * hook, which casts and then swaps the random bite for a chosen fish row so the outcome is fixed.
 * User.instance, the game tables and loaded resources are shared and changed in place. Every test
 * ends by asserting that StandIn.errors stayed empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

public class PlayTests
{
    /// <summary>
    /// Counts how often its GameObject is enabled, so a test can tell whether a call really
    /// re-enabled that object and did not just leave it active.
    /// </summary>
    class EnableCounter : MonoBehaviour
    {
        public int count;
        void OnEnable() { count++; }
    }

    /// <summary>
    /// These getters go through GameRun.play on every access, so they keep pointing at the live
    /// scene after a test restarts the game with GameRun.start.
    /// </summary>
    static FishingManager fishing { get { return GameRun.play.fishingMgr; } }
    static UIPlayScene ui { get { return GameRun.play.uiPlayScene; } }
    static UIPlayFishingButton button { get { return ui.uiPlayBottom.uiPlayFishingButton; } }
    static FishingStateMachine.eCase state { get { return fishing.getCurStateCase(); } }

    // Casts with a short press; at the bottom the fish given hangs on the hook (the bite is random),
    // then the held button reels it up and the opening fade of the window that follows runs.
    // Gives the size of the fish that bit.
    static eSizeType hook(int fishId, float fade = 0.5f)
    {
        button.onPointerDown();
        StandIn.frames(3);
        button.onPointerUp();
        Assert.True(until(() => state == FishingStateMachine.eCase.Reeling));
        eSizeType bitten = fishing.player.fishHook.hangedFish.eSizeType;
        // Hanging the requested table row over the bitten fish makes the catch or failure depend
        // on fishId and not on the random bite.
        fishing.player.fishHook.hang(GameTableManager.instance.getRow<FishRow>(eTable.Fish, fishId));
        button.onPointerDown();
        // The button stays held until the state leaves Reeling; releasing it earlier would stop
        // the reel.
        Assert.True(until(() => state != FishingStateMachine.eCase.Reeling));
        button.onPointerUp();
        // The default half second lets the following window finish its opening fade; the chest
        // test passes 0 so it can check the very first frames.
        GameRun.seconds(fade);
        return bitten;
    }

    /// <summary>
    /// Hooks the fish, stores it in the carry from the success window, then waits a second so any
    /// follow-up window such as a review or toast has time to open. It returns the size of the
    /// random bite.
    /// </summary>
    static eSizeType keep(int fishId)
    {
        eSizeType bitten = hook(fishId);
        GameRun.window<UISuccessWindow>().onCarray();
        GameRun.seconds(1f);
        return bitten;
    }

    /// <summary>
    /// Fish 6 is too strong for the starting rod, so the catch fails. The caller must set a Medium
    /// bait first. The failure flag must already be cleared by the bait guard, and after the
    /// upgrade window closes the bait must still be Medium.
    /// </summary>
    static void failKeepingTheBait()
    {
        hook(6);
        Assert.False(User.instance.userInfo.fishingFailed);
        GameRun.window<UIUpgradeWindow>().onClose();
        GameRun.waitNoWindow();
        Assert.Equal(eSizeType.Medium, User.instance.userStatus.eBaitSize);
    }

    [Fact]
    public void holdingCastsReleasingSinksAndReelingLandsTheCatch()
    {
        GameRun.startPlayer();
        // Crew 3 is equipped before casting, and the 22yd check below depends on it.
        User.instance.userCrew.acquire(3);
        User.instance.userCrew.equip(3);
        UIPlayCastingPowerGauge gauge = ui.uiPlayCastingPowerGauge;
        Image fill = get<Image>(gauge, "m_imgGauge");
        CanvasGroup pulse = get<CanvasGroup>(gauge, "m_canvasGroup");

        button.onPointerDown();
        GameRun.seconds(0.4f);
        Assert.Equal(FishingStateMachine.eCase.Casting, state);
        Assert.True(gauge.gameObject.activeInHierarchy);
        // After 0.4 s of holding, the gauge is partly filled and not yet pulsing.
        Assert.InRange(fill.fillAmount, 0.3f, 0.7f);
        Assert.Equal(1f, pulse.alpha);
        GameRun.seconds(0.6f);
        float minAlpha = 1f;
        // The alpha is sampled over 15 frames after the gauge is full, because the pulse shows up
        // as a dip in alpha and not as a fixed value.
        for (int i = 0; i < 15; ++i, StandIn.frame()) minAlpha = Math.Min(minAlpha, pulse.alpha);
        Assert.Equal(1f, fill.fillAmount);
        Assert.InRange(minAlpha, 0.3f, 0.9f);

        button.onPointerUp();
        GameRun.seconds(0.5f);
        Text depth = get<Text>(ui.uiWaterDepth, "m_textWaterDepth");
        Assert.False(gauge.gameObject.activeSelf);
        Assert.True(get<Button>(button, "m_btnReeling").gameObject.activeSelf);
        Assert.False(get<Button>(button, "m_btnCasting").gameObject.activeSelf);
        // While the hook sinks, the depth reads 1 to 19 yards, so it must not have reached the
        // bottom yet.
        Assert.Matches(new Regex("^([1-9]|1[0-9])yd$"), depth.text);
        // Full power sends the hook to the line's 20 yards plus the reel's 10 %.
        Assert.True(until(() => state == FishingStateMachine.eCase.Reeling));
        Assert.Contains("22yd", GameRun.screen);

        fishing.player.fishHook.hang(GameTableManager.instance.getRow<FishRow>(eTable.Fish, 3));
        // Korean switches the depth unit to metres. The finally block puts English back so the
        // English text checks that follow still match.
        GameSettings.instance.app.language = eLanguage.Ko;
        try
        {
            button.onPointerDown();
            StandIn.frames(10);
            Assert.Matches(new Regex("^1[0-9]m$"), depth.text);
        }
        finally
        {
            GameSettings.instance.app.language = eLanguage.En;
        }
        Assert.True(until(() => GameRun.window<UISuccessWindow>() != null));
        button.onPointerUp();
        GameRun.seconds(0.5f);
        Assert.Equal(1, User.instance.userInfo.caughtFishCount);
        Assert.True(User.instance.userCatalog.isCaught(3));
        var screen = GameRun.screen;
        Assert.Contains("Sea Bream", screen);
        Assert.Contains("1,250", screen);
        Assert.Contains("+187", screen);
        // Neither a touch on the block nor the back key dismisses the catch.
        var success = GameRun.window<UISuccessWindow>();
        // A null event on the window block stands for a touch outside the window.
        get<UIWindowBlock>(success, "m_windowBlock").OnPointerUp(null);
        StandIn.pressKey(KeyCode.Escape);
        GameRun.seconds(0.5f);
        Assert.Same(success, GameUIManager.instance.topWindow);

        success.onCarray();
        GameRun.waitNoWindow();
        Assert.Equal(1, User.instance.userCarry.count);
        Assert.Contains("1/10", GameRun.screen);
        // One fish out of a carry of ten fills the gauge to 0.1, compared to three decimal places.
        Assert.Equal(0.1f, get<Image>(ui.uiPlayTop.uiPlayInfo, "m_carryGauge").fillAmount, 3);
        Assert.Equal(FishingStateMachine.eCase.Idle, state);
        Assert.True(get<Button>(button, "m_btnCasting").gameObject.activeSelf);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void keepingAsksReviewOnceAfterTheSecondCatchToastsTheQuestOnceAndShowsAnAdAtTwenty()
    {
        GameRun.startPlayer();
        keep(1);
        // The first catch opens no window at all.
        Assert.Equal(0, GameUIManager.instance.windowCount);
        keep(1);
        // The review request appears after the second catch. Once it has been closed, the third
        // catch does not ask again.
        Assert.NotNull(GameRun.window<UIReviewWindow>());
        GameRun.window<UIReviewWindow>().onClose();
        GameRun.waitNoWindow();
        keep(1);
        Assert.Null(GameRun.window<UIReviewWindow>());
        Assert.False(User.instance.userQuest.isCompleted(eQuestSlot.Normal));

        // Fish 2 and 3 complete the normal quest; only then its toast, and only once.
        keep(2);
        Assert.Equal(0, GameUIManager.instance.windowCount);
        // Setting the success count to 19 makes the next catch the twentieth, the one that shows
        // the ad and resets the count to 0.
        User.instance.userInfo.fishingSuccessCount = 19;
        // Three fish 1 and one fish 2 are already carried. These five make nine, so the next keep
        // fills the carry to 10/10 and shows the fishnet marker.
        for (int i = 0; i < 5; ++i) User.instance.userCarry.addFish(1);
        keep(3);
        Assert.Contains("Quest complete!", GameRun.screen);
        Assert.Equal(0, User.instance.userInfo.fishingSuccessCount);
        Assert.Contains("10/10", GameRun.screen);
        Assert.True(get<GameObject>(ui.uiPlayBottom, "m_fishnetMarker").activeSelf);
        GameRun.waitNoWindow();
        // A second fish 3 neither toasts the finished quest again nor opens a window, and the
        // success count goes up from 0 to 1.
        keep(3);
        Assert.Equal(0, GameUIManager.instance.windowCount);
        Assert.Equal(1, User.instance.userInfo.fishingSuccessCount);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void usingTheCatchAsBaitSetsItsSizeAndToastsBeforeTheReview()
    {
        GameRun.startPlayer();
        // With one catch already counted, this catch is the second one, which brings up the review
        // request.
        User.instance.userInfo.caughtFishCount = 1;
        hook(3);
        GameRun.window<UISuccessWindow>().onUseBait();
        GameRun.seconds(0.7f);
        // Using the catch as bait sets the bait to the fish's size instead of carrying it, so the
        // carry stays empty.
        Assert.Equal(eSizeType.Medium, User.instance.userStatus.eBaitSize);
        Assert.Contains("Bait grade: Medium!", GameRun.screen);
        Assert.Null(GameRun.window<UIReviewWindow>());
        Assert.Equal(0, User.instance.userCarry.count);
        // The review opens within three seconds, and only after the bait toast has gone.
        Assert.True(until(() => GameRun.window<UIReviewWindow>() != null, 3f));
        Assert.Null(GameRun.window<UIToastWindow>());
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void aFishTooStrongForTheRodOffersTheUpgradeThenLosesTheBaitUntilAnAd()
    {
        GameRun.startPlayer();
        User.instance.userStatus.eBaitSize = eSizeType.Medium;
        hook(6);
        // The failure is counted as soon as the reel ends, before any window is closed, and the
        // state goes straight back to Idle.
        Assert.True(User.instance.userInfo.fishingFailed);
        Assert.Equal(0, User.instance.userInfo.caughtFishCount);
        Assert.Equal(FishingStateMachine.eCase.Idle, state);
        GameRun.window<UIUpgradeWindow>().onClose();
        GameRun.seconds(0.7f);

        UIFailedWindow failed = GameRun.window<UIFailedWindow>();
        Assert.NotNull(failed);
        // Once the failed window opens, the flag is already cleared and the Medium bait is gone.
        Assert.False(User.instance.userInfo.fishingFailed);
        Assert.Equal(2, get<List<Image>>(failed, "m_imgStars").Count(star => star.gameObject.activeSelf));
        Assert.Equal(eSizeType.None, User.instance.userStatus.eBaitSize);
        // Watching the ad restores the bait at its old size and toasts it.
        failed.onAdsRecovery();
        GameRun.seconds(0.5f);
        Assert.Equal(eSizeType.Medium, User.instance.userStatus.eBaitSize);
        Assert.Contains("Bait grade: Medium!", GameRun.screen);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void aCatchBringsUpAChestListedAtOnceWhoseIconFliesToIt()
    {
        GameRun.startPlayer();
        // A chest chance of 1 makes every catch bring up a chest.
        GameTableManager.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.ChestChance).value = 1f;
        // The gain holder is moved to y -300, so the flying icon starts well below the notificator
        // and its position mid-flight can be checked.
        ui.gainItemHolder.position = new Vector3(0f, -300f, 0f);
        hook(1, 0f);
        var chest = Assert.Single(items<UIPlayChestNotificatorItem>(ui.uiPlayTop.uiPlayChestNotificator));
        Assert.NotNull(User.instance.userChest.getChest(chest.uid));
        CanvasGroup group = get<CanvasGroup>(chest, "m_canvsGroup");
        StandIn.frames(2);
        var icon = UnityEngine.Object.FindObjectOfType<UIChestGainEvent>();
        // While the icon is in flight the list entry stays invisible, and the icon has risen from
        // -300 without yet reaching 0.
        Assert.Equal(0f, group.alpha);
        Assert.InRange(icon.transform.position.y, -299f, -1f);
        Assert.Equal(GameTableManager.instance.getRow<ChestRow>(eTable.Chest, chest.tableId).spriteName, icon.GetComponent<Image>().sprite.name);
        // The entry turns fully visible once the icon lands on the entry's closed-chest image.
        Assert.True(until(() => group.alpha == 1f));
        Assert.Equal(get<Image>(chest, "m_closeIcon").transform.position, icon.transform.position);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void baitGuardKeepsTheBaitOnAFailedCatchAndItsLastChargeUsesTheUnitUp()
    {
        GameRun.startPlayer();
        // One bait guard unit is acquired. Its charges, used once per failed catch, run out over
        // the three failures below.
        User.instance.userOptionItem.acquire(1, 1);
        User.instance.userOptionItem.equip(eAbilityType.BaitGuard, 1);
        User.instance.userStatus.eBaitSize = eSizeType.Medium;
        failKeepingTheBait();

        // The two charges left survive a restart; the last one uses the unit up and unequips it.
        GameRun.start(GameRun.folder);
        // The restart reloads the saved folder, so the charge count and the equipped state must
        // come back from the save.
        GameRun.waitNoWindow();
        User.instance.userStatus.eBaitSize = eSizeType.Medium;
        failKeepingTheBait();
        Assert.Single(items<UIOptionItemLayoutGroupItem>(ui.uiPlayTop.uiEquippedOptionItemLayoutGroup));
        failKeepingTheBait();
        // The last charge removes the unit and its equipped icon, so the next fish 6 loses the
        // bait again.
        Assert.Equal(0, User.instance.userOptionItem.getCount(1));
        Assert.Empty(items<UIOptionItemLayoutGroupItem>(ui.uiPlayTop.uiEquippedOptionItemLayoutGroup));
        hook(6);
        Assert.True(User.instance.userInfo.fishingFailed);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void hideBaitKeepsSmallFishOffTheHookWhileABiggerOneFits()
    {
        GameRun.startPlayer();
        // The review is marked as already asked, so no review window opens between the repeated
        // keeps.
        User.instance.userInfo.isAskReview = true;
        User.instance.userOptionItem.acquire(2, 3);
        User.instance.userOptionItem.equip(eAbilityType.HideBait, 2);
        // In map 1 a Small bait lets two Small and two Medium fish bite.
        for (int i = 0; i < 6; ++i)
        {
            // Every random bite is Medium while the hide bait is equipped. After six catches the
            // item is no longer equipped.
            Assert.Equal(eSizeType.Medium, keep(1));
        }
        Assert.False(User.instance.userOptionItem.isEquip(2));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void theMovePanelSailsBetweenThePortAndTheEndWithTheGuideArrows()
    {
        GameRun.startPlayer();
        Player player = fishing.player;
        UITouchPanel panel = ui.uiMoveTouchPanel;
        GameObject left = get<GameObject>(ui.uiMoveGuide, "m_objLeft");
        GameObject right = get<GameObject>(ui.uiMoveGuide, "m_objRight");
        Text title = get<Text>(ui.uiAreaTitle, "m_text");
        Assert.True(fishing.isPort);
        Assert.True(!left.activeSelf && right.activeSelf);

        // A press at 90% of the screen width sails right; the 10% press further down sails left.
        Input.mousePosition = new Vector3(Screen.width * 0.9f, 10f, 0f);
        panel.onPointerDown();
        GameRun.seconds(2f);
        // The port reaches x 5 and the boat 2 either side of the player: still in port at 6.
        Assert.InRange(player.position.x, 5.5f, 6.5f);
        Assert.True(fishing.isPort);
        GameRun.seconds(1f);
        Assert.InRange(player.position.x, 8f, 10f);
        Assert.False(fishing.isPort);
        Assert.Equal("Shallow Bay", title.text);
        Assert.True(left.activeSelf && right.activeSelf);
        // The boat is given up to forty seconds to reach the end of the map at x 100.
        Assert.True(until(() => player.position.x == player.moveEndPosX, 40f));
        Assert.Equal(100f, player.moveEndPosX);
        StandIn.frames(3);
        // At the end, only the left guide arrow remains.
        Assert.True(left.activeSelf && !right.activeSelf);
        panel.onPointerUp();
        StandIn.frames(3);

        Input.mousePosition = new Vector3(Screen.width * 0.1f, 10f, 0f);
        panel.onPointerDown();
        Assert.True(until(() => player.position.x == 0f, 40f));
        panel.onPointerUp();
        StandIn.frames(3);
        Assert.True(!left.activeSelf && right.activeSelf);
        // Back at x 0 the boat is in port again, and the title changes back to Port.
        Assert.True(fishing.isPort);
        Assert.Equal("Port", title.text);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void aWindowHidesTheMainPanelAndClosingTheLastFadesItBack()
    {
        GameRun.startPlayer();
        Canvas main = ui.mainCanvas;
        CanvasGroup group = main.GetComponent<CanvasGroup>();
        Assert.True(main.enabled);
        ui.uiPlayTop.onOpenOptionWindow();
        GameRun.seconds(0.5f);
        ui.uiPlayTop.uiPlayInfo.onOpenCarryWindow();
        GameRun.seconds(0.5f);
        // With two windows open, the main canvas is switched off.
        Assert.False(main.enabled);

        GameRun.window<UICarryWindow>().onClose();
        GameRun.seconds(0.5f);
        // Closing the upper window leaves the main canvas off while the option window is still
        // open.
        Assert.False(main.enabled);
        GameRun.window<UIOptionWindow>().onClose();
        StandIn.frames(3);
        Assert.True(main.enabled);
        // Closing the last window enables the canvas again and fades its alpha up from below 1,
        // reaching 1 within about 0.3 s.
        Assert.InRange(group.alpha, 0.01f, 0.9f);
        GameRun.seconds(0.3f);
        Assert.Equal(1f, group.alpha);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void theAreaTitleNamesPortSeaOrAquariumAndRestartsOnEachCall()
    {
        GameRun.startPlayer();
        UIAreaTitle areaTitle = ui.uiAreaTitle;
        Text title = get<Text>(areaTitle, "m_text");
        EnableCounter counter = areaTitle.gameObject.AddComponent<EnableCounter>();
        // The baseline count includes any enabling that happened at start-up, so only the three
        // calls below are measured.
        int enabled = counter.count;

        fishing.runAreaTitle();
        Assert.Equal("Port", title.text);
        areaTitle.run(eAreaType.Sea);
        Assert.Equal("Shallow Bay", title.text);
        areaTitle.run(eAreaType.Aquarium);
        Assert.Equal("Aquarium", title.text);
        Assert.True(areaTitle.gameObject.activeSelf);
        // Each of the three calls re-enables the title object, which restarts it even though it
        // was already active.
        Assert.Equal(enabled + 3, counter.count);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void aMapsFirstEntryFliesTheCameraAlongItsPathAndBack()
    {
        // A new save with the cartoon already seen and every tutorial skipped makes the restart
        // enter map 1 for the first time, which opens the observe window.
        GameRun.startNew();
        User.instance.userInfo.isShowCartoon = true;
        TutorialManager.instance.skipAll();
        GameRun.start(GameRun.folder);
        // The map's path, laid out as its prefab would be.
        Resources.Load<DOTweenPath>("Prefab/1").waypoints.Add(new Vector3(0f, 5f, 30f));
        Transform dummy = fishing.player.defaultCameraDummy;
        Vector3 home = dummy.position;
        Assert.NotNull(GameRun.window<UIObserveMapWindow>());
        Assert.True(User.instance.userMap.isEntry(1));

        float farthest = 0f;
        Assert.True(until(() =>
        {
            // The distance is sampled every frame until no window is open, recording how far the
            // camera dummy travels from home.
            farthest = Math.Max(farthest, Vector3.Distance(dummy.position, home));
            return GameUIManager.instance.windowCount == 0;
        }));
        Assert.InRange(farthest, 20f, 30.5f);
        // After the flight the dummy is back exactly at home, the player is unpaused and the main
        // canvas is on again.
        Assert.Equal(home, dummy.position);
        Assert.False(fishing.player.isPaused);
        Assert.True(ui.mainCanvas.enabled);
        StandIn.frames(30);
        Assert.Null(GameRun.window<UIObserveMapWindow>());
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void theBaitDecidesTheBiteAndKeepingReturnsItToTheBase()
    {
        GameRun.startPlayer();
        // Map 2 is entered directly. The review is marked as asked so it cannot interrupt, and
        // having no bait restricts the bite.
        User.instance.userMap.setEntry(2);
        User.instance.userMap.curMapId = 2;
        User.instance.userInfo.isAskReview = true;
        User.instance.userStatus.eBaitSize = eSizeType.None;
        // In map 2 the only fish no bigger than Small is fish 2 (fish 1 lives in map 1).
        button.onPointerDown();
        StandIn.frames(3);
        button.onPointerUp();
        Assert.True(until(() => state == FishingStateMachine.eCase.Reeling));
        Assert.Equal(2, fishing.player.fishHook.hangedFish.tableId);
        button.onPointerDown();
        Assert.True(until(() => GameRun.window<UISuccessWindow>() != null));
        button.onPointerUp();
        GameRun.seconds(0.5f);
        GameRun.window<UISuccessWindow>().onCarray();
        GameRun.seconds(0.5f);
        // Keeping a catch sets the bait to the kept fish's size, so Small here.
        Assert.Equal(eSizeType.Small, User.instance.userStatus.eBaitSize);

        User.instance.userOptionItem.acquire(3, 1);
        // With the bait grade item equipped, keeping the same Small fish raises the bait one size,
        // to Medium.
        User.instance.userOptionItem.equip(eAbilityType.BaitGrade, 3);
        keep(2);
        Assert.Equal(eSizeType.Medium, User.instance.userStatus.eBaitSize);

        // A failure with no bait clears the flag and opens no failed window.
        User.instance.userStatus.eBaitSize = eSizeType.None;
        hook(4);
        GameRun.window<UIUpgradeWindow>().onClose();
        GameRun.waitNoWindow();
        // Closing the upgrade window after a failure without bait clears the flag, and no failed
        // window follows.
        Assert.False(User.instance.userInfo.fishingFailed);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void theRodsPowerAgainstTheFishsStrengthDecidesTheCatch()
    {
        GameRun.startPlayer();
        User.instance.userRod.upgrade();
        // One upgrade raises the rod's power to 20, which is enough for fish 6 but not for fish 4.
        Assert.Equal(20f, User.instance.userRod.power);
        hook(6);
        Assert.NotNull(GameRun.window<UISuccessWindow>());
        Assert.False(User.instance.userInfo.fishingFailed);
        GameRun.window<UISuccessWindow>().onCarray();
        GameRun.waitNoWindow();

        hook(4);
        Assert.Null(GameRun.window<UISuccessWindow>());
        Assert.NotNull(GameRun.window<UIUpgradeWindow>());
        Assert.True(User.instance.userInfo.fishingFailed);
        // The failed fish 4 leaves the count at the one fish 6 already caught.
        Assert.Equal(1, User.instance.userInfo.caughtFishCount);
        Assert.Empty(StandIn.errors);
    }
}
