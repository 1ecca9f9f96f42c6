/*
 * Drives the game headless through its UI handlers, then checks the player's saved state, the
 * screen text and which windows are open. Each test starts a save with GameRun (startPlayer or
 * startNew) and calls handlers such as onClick directly. It then advances time with StandIn.frame
 * or GameRun.seconds, so fades, cooldowns and timers run before anything is asserted. restart
 * reloads the same save folder, so a test can check that what User holds survives a reload. Fields
 * are looked up by their serialized names through get, items, text and set, so renaming such a
 * field breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

/// <summary>
/// The shop, book, HUD quests, chests, daily reserve, aquarium, window tabs, option and review
/// windows, and the rules of chests, the daily reserve and the aquarium.
/// </summary>
public class ListTests
{
    /// <summary>
    /// Both are read afresh on every access, so they always follow whatever User.instance is
    /// current, including after a restart.
    /// </summary>
    static User user { get { return User.instance; } }
    static long gold { get { return User.instance.userCurrency.gold; } }

    /// <summary>
    /// activeSelf ignores parents, so a marker under a hidden panel still reads as shown.
    /// </summary>
    static bool shown(object o, string name) { return get<GameObject>(o, name).activeSelf; }

    /// <summary>
    /// Runs frames until the top window is a T (its opening fade done) and gives it.
    /// </summary>
    static T top<T>() where T : UIWindow
    {
        // The 300-frame cap turns a window that never opens into an Assert.IsType failure naming
        // what is on top, instead of a hang.
        for (int i = 0; i < 300 && !(GameUIManager.instance.topWindow is T); ++i) StandIn.frame();
        GameRun.seconds(0.4f);
        return Assert.IsType<T>(GameUIManager.instance.topWindow);
    }

    static T waitScene<T>() where T : GameScene
    {
        // Scene loads get a larger cap of 900 frames. The two extra frames let the new scene run
        // its first updates before it is returned.
        for (int i = 0; i < 900 && !(GameSceneManager.instance.currentScene is T); ++i) StandIn.frame();
        StandIn.frames(2);
        return Assert.IsType<T>(GameSceneManager.instance.currentScene);
    }

    static void restart()
    {
        // Only what User saved carries over. Waiting for no window means the test resumes from the
        // bare HUD.
        GameRun.start(GameRun.folder);
        GameRun.waitNoWindow();
    }

    [Fact]
    public void shopPaysAdGoldAndInAppOnlyWhenPaidThenBuysAndEquipsBoatsCrewAndItems()
    {
        GameRun.startPlayer();
        var bottom = GameRun.play.uiPlayScene.uiPlayBottom;
        Assert.True(shown(bottom, "m_shopMarker"));
        buildShopPrefab();
        bottom.onOpenShopWindow();
        var shop = top<UIShopWindow>();
        var decorationMarker = get<RectTransform>(get<UIWindowTab>(shop, "m_uiWindowTab").GetComponentsInChildren<UIWindowTabItem>(true)[1], "m_uiMarker").gameObject;
        var rows = items<UIShopLayoutGroupItem>(get<UIShopLayoutGroup>(shop, "m_uiShopLayoutGroup"));
        // The test relies on this row order: 0 is ad gold with a cooldown, 1 is ad gold without
        // one, 2 is a paid gold pack, 3 is no-ads, and 4 is a package containing no-ads.
        Assert.Equal(5, rows.Count);

        // Ad gold without a cooldown pays its 50 on every ad.
        rows[1].onClick();
        rows[1].onClick();
        // startPlayer begins at 320 gold (see the chest test), so two ads of 50 give 420.
        Assert.Equal(420, gold);
        Assert.Contains("50", GameRun.screen);

        // Ad gold with a cooldown pays 100 ~ 500 once, then counts down.
        rows[0].onClick();
        long paid = gold - 420;
        Assert.InRange(paid, 100, 500);
        Assert.Contains(paid.ToString(), GameRun.screen);
        // A second tap during the cooldown pays nothing. One frame later the row shows a remaining
        // time of 04:xx or 05:xx.
        rows[0].onClick();
        Assert.Equal(420 + paid, gold);
        StandIn.frame();
        Assert.Matches(@"^0[45]:\d\d$", text(rows[0], "m_textRemainTime"));

        // The store stand-in answers unpaid, so the gold pack pays nothing; a paid no-ads hides
        // the ad rows and the package holding no-ads.
        rows[2].onClick();
        Assert.Equal(420 + paid, gold);
        // With approvedProductId set to no_ads, buying row 3 goes through, as the isNoAds check
        // confirms.
        InAppManager.instance.approvedProductId = "no_ads";
        rows[3].onClick();
        Assert.True(user.userInfo.isNoAds);
        Assert.Equal(new[] { false, false, true, false, false }, rows.Select(r => r.gameObject.activeSelf));

        // This tops gold up to exactly 6700 whatever the ads paid, so later totals are fixed. Boat
        // plus crew cost 5000, leaving 1700. Bait Guard costs 300, leaving 1400. Golden Bait costs
        // 1000, leaving 400.
        user.userCurrency.increaseGold(6700 - gold);
        shop.setTab(eShopTab.Decoration);
        var boats = items<UIBoatLayoutGroupItem>(get<UIBoatLayoutGroup>(shop, "m_uiBoatLayoutGroup"));
        var crews = items<UICrewLayoutGroupItem>(get<UICrewLayoutGroup>(shop, "m_uiCrewLayoutGroup"));
        // The decoration tab is marked while a boat can be bought, unmarked when none can.
        crews[1].onBuy();
        StandIn.frame();
        Assert.True(decorationMarker.activeSelf);
        boats[1].onBuy();
        boats[1].onEquip();
        // A fish in the fishnet makes boats[0].onEquip refuse with a message, so boat 2, equipped
        // just before, stays equipped.
        user.userCarry.addFish(1);
        boats[0].onEquip();
        crews[1].onEquip();
        Assert.Equal(1700, gold);
        Assert.Equal(2, user.userBoat.equipId);
        Assert.Equal(2, user.userCrew.equipId);
        Assert.Contains("Sell the fish in the fishnet first.", GameRun.screen);
        // With 1700 left, no boat can be bought, and the next frame clears the decoration marker.
        StandIn.frame();
        Assert.False(decorationMarker.activeSelf);
        Assert.True(shown(boats[1], "m_equippedPanel"));
        Assert.True(shown(crews[1], "m_equippedPanel"));

        // Bait Guard is paid and equipped at once; Golden Bait (BaitGrade) asks first.
        shop.setTab(eShopTab.OptionItem);
        var options = items<UIOptionItemLayoutGroupItem>(get<UILayoutGroup>(shop, "m_uiOptionItemLayoutGroup"));
        options[0].onBuy();
        options[2].onBuy();
        Assert.Equal(1400, gold);
        top<UIMessageWindow>().onClickYes();
        GameRun.seconds(0.5f);
        Assert.Equal(400, gold);
        // Rows 0 and 2 of the option tab equip option items 1 and 3.
        Assert.True(user.userOptionItem.isEquip(1) && user.userOptionItem.isEquip(3));
        Assert.False(shown(bottom, "m_shopMarker"));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void bookListsTheCatalogAndQuestsAndOpensFishInfoAndTheBaitTipListsOneSize()
    {
        GameRun.startPlayer();
        // Fish 2 is added to the catalog and counted for quests before the book opens. So the
        // count reads 1/6 and only fish 2 shows its icon.
        user.userCatalog.addFish(2);
        user.userQuest.addFishId(2);
        GameRun.play.uiPlayScene.uiPlayBottom.onOpenBookWindow();
        var book = top<UIBookWindow>();
        var catalog = get<UICatalogLayoutGroup>(book, "m_uiCatalogLayoutGroup");
        Assert.Equal("1/6", text(catalog, "m_textCatalogCount"));
        var fish = items<UIFishLayoutGroupItem>(catalog);
        // The catalog order is not relied on; the ids are sorted before comparing.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, fish.Select(f => f.tableId).OrderBy(id => id));
        Assert.Equal(new[] { 2 }, fish.Where(f => get<Image>(f, "m_imgFishIcon").gameObject.activeSelf).Select(f => f.tableId));

        // Each quest with its fish, marked while the quest still needs them.
        var quests = items<UIQuestLayoutGroupItem>(get<UIQuestLayoutGroup>(book, "m_uiQuestLayoutGroup"));
        Assert.Equal(new[] { "Catch every fish of the shallow bay", "Big catch" }, quests.Select(q => text(q, "m_textQuestName")));
        var questFish = items<UIFishLayoutGroupItem>(get<UIFishLayoutGroup>(quests[0], "m_uiFishLayoutGroup"));
        Assert.Equal(new[] { 1, 2, 3 }, questFish.Select(f => f.tableId));
        // The mark stays on fish 1 and 3, which the first quest still needs, and is off for fish
        // 2, already counted by addFishId.
        Assert.Equal(new[] { true, false, true }, questFish.Select(f => shown(f, "m_objQuestMark")));
        Assert.Equal(2, items<UIFishLayoutGroupItem>(get<UIFishLayoutGroup>(quests[1], "m_uiFishLayoutGroup")).Count);

        // Fish 2 is found by tableId, since the list order is not fixed by this test.
        fish.First(f => f.tableId == 2).onClick();
        var info = top<UIFishInfoWindow>();
        Assert.Equal(new[] { "Mackerel", "A quick striped fish found in both seas.", "150" },
            new[] { "m_textName", "m_textDesc", "m_textPrice" }.Select(n => text(info, n)));
        Assert.Equal(new[] { "Shallow Bay", "Deep Sea" },
            items<UIMapMiniLayoutGroupItem>(get<UILayoutGroup>(info, "m_mapMiniLayoutGroup")).Select(m => text(m, "m_textMapName")));

        // The bait tip of a caught Sardine lists the small fish, not tappable.
        GameUIManager.instance.openSuccessWindow(new UISuccessWindowCreateData { tableId = 1 });
        top<UISuccessWindow>().onOpenBaitTipWindow();
        var tip = top<UIBaitTipWindow>();
        Assert.Equal("Small", text(tip, "m_textGrade"));
        var tips = items<UIFishLayoutGroupItem>(get<UIBaitTipLayoutGroup>(tip, "m_uiBaitTipLayoutGroup"));
        Assert.Equal(new[] { 1, 2 }, tips.Select(f => f.tableId));
        // Tapping a fish in the bait tip opens nothing, so the tip window stays on top.
        tips[0].onClick();
        StandIn.frame();
        Assert.Same(tip, GameUIManager.instance.topWindow);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void hudQuestListCutsLongNamesMarksCompletionAndOpensTheBookOnlyWhileIdle()
    {
        GameRun.startPlayer();
        var quest = Assert.Single(items<UIQuestMiniLayoutGroupItem>(GameRun.play.uiPlayScene.uiPlayTop.uiQuestMiniLayoutGroup));
        // The name is cut to its first 21 characters ("Catch every fish of t") plus "...".
        Assert.Equal("Catch every fish of t...", text(quest, "m_textQuestName"));
        Assert.False(shown(quest, "m_objQuestCompleteMark"));

        var button = GameRun.play.uiPlayScene.uiPlayBottom.uiPlayFishingButton;
        button.onPointerDown();
        StandIn.frames(2);
        // Two frames after the press, fishing is in Casting rather than idle, so the quest tap
        // below must open no window.
        Assert.Equal(FishingStateMachine.eCase.Casting, GameRun.play.fishingMgr.getCurStateCase());
        quest.onClick();
        StandIn.frame();
        Assert.Equal(0, GameUIManager.instance.windowCount);

        // Counting all three fish of the first quest completes it. The restart shows the HUD list
        // rebuilt from that saved state.
        foreach (int id in new[] { 1, 2, 3 }) user.userQuest.addFishId(id);
        restart();
        quest = Assert.Single(items<UIQuestMiniLayoutGroupItem>(GameRun.play.uiPlayScene.uiPlayTop.uiQuestMiniLayoutGroup));
        Assert.True(shown(quest, "m_objQuestCompleteMark"));
        quest.onClick();
        top<UIBookWindow>();
        Assert.Empty(StandIn.errors);
    }

    /// <summary>
    /// Taps the HUD chest, checks the open window's material, ends its effect and gives the info
    /// window that follows.
    /// </summary>
    static UIChestInfoWindow openChest(UIPlayChestNotificatorItem chest, string material)
    {
        chest.onClick();
        var open = top<UIChestOpenWindow>();
        if (material != null) Assert.Same(get<Material>(open, material), get<SkinnedMeshRenderer>(open, "m_meshRenderer").material);
        // The chest counts as opened only once the open window's effect ends, not on the tap.
        Assert.False(user.userChest.isOpened(chest.uid));
        open.onEnd();
        Assert.True(user.userChest.isOpened(chest.uid));
        return top<UIChestInfoWindow>();
    }

    [Fact]
    public void hudChestsOpenThroughTheOpenWindowThenPayGoldOrAnItem()
    {
        GameRun.startPlayer();
        foreach (eChest chest in new[] { eChest.Silver, eChest.Gold, eChest.SilverItem }) user.userChest.addChest((int)chest);
        restart();
        var chests = items<UIPlayChestNotificatorItem>(GameRun.play.uiPlayScene.uiPlayTop.uiPlayChestNotificator);
        // The later check with the literal ids 2 and 3 relies on Gold and SilverItem having those
        // table ids.
        Assert.Equal(new[] { (int)eChest.Silver, (int)eChest.Gold, (int)eChest.SilverItem }, chests.Select(c => c.tableId));

        // The reward is read before opening, because a taken chest is removed and getChest then
        // gives null.
        long reward = user.userChest.getChest(chests[0].uid).rewardCount;
        var info = openChest(chests[0], "m_matSilver");
        info.onGet();
        // 320 is startPlayer's starting gold.
        Assert.Equal(320 + reward, gold);
        Assert.Contains(reward.ToString(), GameRun.screen);
        Assert.Null(user.userChest.getChest(chests[0].uid));
        GameRun.waitNoWindow();
        // The taken chest leaves the HUD list, and the blur of the chest windows is off.
        Assert.Equal(new[] { 2, 3 }, items<UIPlayChestNotificatorItem>(GameRun.play.uiPlayScene.uiPlayTop.uiPlayChestNotificator).Select(c => c.tableId));
        Assert.False(get<GameObject>(GameRun.play, "m_objBlur").activeSelf);

        // The ad chest pays after the ad.
        long before = gold;
        reward = user.userChest.getChest(chests[1].uid).rewardCount;
        info = openChest(chests[1], "m_matGold");
        // The gold chest shows only the ad button. onGetAds pays the same rewardCount the chest
        // was created with.
        Assert.Equal(new[] { true, false }, new[] { "m_btnAdsGet", "m_btnGet" }.Select(n => get<Button>(info, n).gameObject.activeSelf));
        info.onGetAds();
        Assert.Equal(before + reward, gold);
        GameRun.waitNoWindow();

        // An item chest gives all the pieces it shows.
        user.userChest.getChest(chests[2].uid).rewardCount = 3;
        info = openChest(chests[2], null);
        Assert.Equal("x3", text(info, "m_textPieces"));
        info.onGet();
        Assert.Equal(3, user.userOptionItem.getCount(1));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void dailyReserveAcquirePaysThenOffersTheNextReserveAndReservingToasts()
    {
        GameRun.startPlayer();
        var button = GameRun.play.uiPlayScene.uiPlayBottom.uiPlayFishingButton;
        // A press, three frames, then a release starts a cast, so fishing is busy when the gift
        // falls due.
        button.onPointerDown();
        StandIn.frames(3);
        button.onPointerUp();
        // A reserved gift whose time has come is offered once no window is open and fishing is idle.
        user.userDailyReserve.reserveEndTime = DateTime.Now.AddSeconds(-1).ToString("o", CultureInfo.InvariantCulture);
        Assert.True(GameRun.until(() => GameRun.play.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Reeling));
        // While reeling, the due gift window does not open.
        Assert.Null(GameRun.window<UIDailyReserveWindow>());
        // Once the hook is cleared, the next press is enough for the due gift window to appear.
        GameRun.play.fishingMgr.player.fishHook.clear();
        button.onPointerDown();
        var window = top<UIDailyReserveWindow>();
        button.onPointerUp();
        // The first acquire shows row 1's reward of 300 and hides the reserve reward text.
        // Acquiring gives 320 + 300 = 620.
        Assert.False(get<Text>(window, "m_textRewardReserve").gameObject.activeSelf);
        Assert.Equal("300", text(window, "m_textRewardCount"));
        window.onAcquire();
        Assert.Equal(620, gold);
        top<UIGoldToastWindow>();
        Assert.Contains("300", GameRun.screen);

        // After the gold toast, the window returns in reserve mode offering row 2's 500. Reserving
        // pays nothing and moves curTableId to 2.
        var reserve = top<UIDailyReserveWindow>();
        Assert.Equal(new[] { "Reserve a gift", "500" }, new[] { "m_textTitle", "m_textRewardCount" }.Select(n => text(reserve, n)));
        reserve.onReserve();
        top<UIToastWindow>();
        Assert.Contains("Gift reserved!", GameRun.screen);
        Assert.Equal(2, user.userDailyReserve.curTableId);
        Assert.Equal(620, gold);
        Assert.Empty(StandIn.errors);
    }

    /// <summary>
    /// A player past the cartoon and every tutorial step but the aquarium's collect one (600).
    /// </summary>
    static void startBeforeCollectTutorial()
    {
        GameRun.startNew();
        user.userInfo.isShowCartoon = true;
        // With the reserve end time a day ahead, no due gift window opens during the test.
        user.userDailyReserve.reserveEndTime = DateTime.Now.AddDays(1).ToString("o", CultureInfo.InvariantCulture);
        var steps = GameTableManager.instance.getTable<GameTable>(eTable.Tutorial).getEnumerator();
        while (steps.MoveNext()) if (steps.Current.Key != 600) user.userTutorial.complete(steps.Current.Key);
        restart();
    }

    /// <summary>
    /// This reaches the saved aquarium record through the m_data field, so feedAgo edits the same
    /// object the game reads.
    /// </summary>
    static UserAquarium.Aquarium aquarium { get { return get<UserAquariumData.Data>(user.userAquarium, "m_data").aquariums[UserAquarium.DefaultAquariumId]; } }

    /// <summary>
    /// Moves the current feeding into the past by that many seconds.
    /// </summary>
    static void feedAgo(double seconds)
    {
        // Both ends move by the same amount, so the feeding keeps its length. 600 s is one whole
        // feeding, as the timer starting at 10:00 shows.
        aquarium.feedStartTime = aquarium.feedStartTime.AddSeconds(-seconds);
        aquarium.feedEndTime = aquarium.feedEndTime.AddSeconds(-seconds);
    }

    [Fact]
    public void aquariumSellsExpandsFeedsCollectsAndExitsToPlay()
    {
        startBeforeCollectTutorial();
        // Crew 3 is the captain whose 15% bonus the sale below includes. Fish 3 is the Sea Bream
        // worth 1250.
        user.userCrew.acquire(3);
        user.userCrew.equip(3);
        user.userAquarium.addFish(UserAquarium.DefaultAquariumId, 3);
        // The aquarium is entered once from the HUD and left, then entered again through the carry
        // window, so both routes are exercised.
        GameRun.play.uiPlayScene.uiPlayBottom.onOpenAquarium();
        waitScene<AquariumScene>().getUI<UIAquariumScene>().onExit();
        waitScene<PlayScene>();
        GameRun.waitNoWindow();
        GameRun.play.uiPlayScene.uiPlayBottom.onOpenCarryWindow();
        top<UICarryWindow>().onOpenAquarium();
        var ui = waitScene<AquariumScene>().getUI<UIAquariumScene>();
        Assert.Equal("Aquarium", text(get<UIAreaTitle>(ui, "m_uiAreaTitle"), "m_text"));
        Assert.Contains("Your fish fill the safe with gold. Collect it here.", GameRun.screen);
        // Two slots are present before any expansion.
        Assert.Equal(2, items<UIAquariumFishLayoutGroupItem>(ui.uiAquariumSlots.aquariumFishLayoutGroup).Count);

        // The main panel faded out and back in is seen again.
        ui.setActiveMainPanel(false, true);
        GameRun.seconds(0.3f);
        ui.setActiveMainPanel(true, true);
        GameRun.seconds(0.3f);
        Assert.True(ui.mainCanvas.enabled);
        Assert.Equal(new[] { 1f, 1f }, new[] { ui.gameObject, ui.mainCanvas.gameObject }.Select(o => o.GetComponent<CanvasGroup>().alpha));

        // Feeding starts the timer; the gold of a whole feeding (1250 * 0.5) is collected.
        var safe = ui.uiAquariumTop.uiAquariumSafe;
        Assert.Equal("Feeding", text(safe, "m_textFeedTime"));
        safe.onAdsFeed();
        StandIn.frame();
        var effect = Assert.Single(safe.GetComponentsInChildren<FeedEffect>());
        // The timer reads 10:00, or 09:5x if a moment passed before the frame.
        Assert.Matches(@"^(10:00|09:5\d)$", text(safe, "m_textFeedTime"));
        feedAgo(600);
        StandIn.frame();
        Assert.Equal("625", text(safe, "m_textGold"));
        safe.onCollect();
        // Collecting gives 320 + 625 = 945.
        Assert.Equal(945, gold);
        StandIn.frame();
        Assert.Equal("0", text(safe, "m_textGold"));
        Assert.Contains("Gold collected!", GameRun.screen);
        GameRun.waitNoWindow();
        Assert.False(effect.gameObject.activeSelf);

        // Selling the slot's fish pays 1250 plus the captain's 15%, truncated; the sold item,
        // reused for the next fish, comes back tappable and in place.
        user.userAquarium.addFish(UserAquarium.DefaultAquariumId, 1);
        // Selling pays 1250 × 1.15 = 1437.5, truncated to 1437. The other fish, the Sardine added
        // above, remains.
        items<UIAquariumFishLayoutGroupItem>(ui.uiAquariumSlots.aquariumFishLayoutGroup)[0].onClick();
        top<UISellWindow>().onYes();
        Assert.Equal(945 + 1437, gold);
        Assert.Equal(1, user.userAquarium.getFishcount(UserAquarium.DefaultAquariumId));
        GameRun.waitNoWindow();
        var next = items<UIAquariumFishLayoutGroupItem>(ui.uiAquariumSlots.aquariumFishLayoutGroup)[1];
        Assert.True(next.GetComponent<Button>().interactable);
        Assert.Equal(0f, get<RectTransform>(next, "m_rectPanel").anchoredPosition.y);

        // The third slot costs 500 gold, the fourth an ad.
        ui.uiAquariumSlots.onExpandSlot();
        top<UIBuyWindow>().onGold();
        // The gold slot leaves 945 + 1437 − 500 = 1882. The ad slot leaves gold unchanged and
        // brings the count to 4 slots.
        Assert.Equal(945 + 1437 - 500, gold);
        GameRun.waitNoWindow();
        ui.uiAquariumSlots.onExpandSlot();
        top<UIBuyWindow>().onAds();
        GameRun.waitNoWindow();
        Assert.Equal(4, items<UIAquariumFishLayoutGroupItem>(ui.uiAquariumSlots.aquariumFishLayoutGroup).Count);
        Assert.Equal(945 + 1437 - 500, gold);

        // The aquarium marker hides while the feeding runs and shows when it ends.
        ui.onExit();
        var bottom = waitScene<PlayScene>().uiPlayScene.uiPlayBottom;
        Assert.False(shown(bottom, "m_aquariumMarker"));
        set(GameSchedulerManager.instance.GetScheduleWork(eSchedulerType.SpeedUp, UserAquarium.DefaultAquariumId), "m_start", DateTime.Now.AddSeconds(-600));
        StandIn.frames(2);
        Assert.True(shown(bottom, "m_aquariumMarker"));
        Assert.Null(UnityEngine.Object.FindObjectOfType<FeedEffect>());
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void windowTabSelectFadesAndSlidesItsWindowInShowsItsDescriptionAndPlacesItsMarker()
    {
        GameRun.startPlayer();
        buildShopPrefab();
        GameRun.play.uiPlayScene.uiPlayBottom.onOpenShopWindow();
        var tab = get<UIWindowTab>(top<UIShopWindow>(), "m_uiWindowTab");
        var tabs = tab.GetComponentsInChildren<UIWindowTabItem>(true);
        GameRun.seconds(0.5f);
        // The shop opens on tab 0, whose description is Gold.
        Assert.Equal("Gold", tab.textTabDesc.text);
        var special = get<GameObject>(tabs[0], "m_objTabWindow");
        var decoration = get<GameObject>(tabs[1], "m_objTabWindow");
        var rect = decoration.GetComponent<RectTransform>();
        Vector2 rest = rect.anchoredPosition;
        Assert.False(decoration.activeSelf);

        tabs[1].onClick();
        Assert.True(decoration.activeSelf);
        Assert.Equal("Boat", tab.textTabDesc.text);
        // On select, the tab window starts 25 below its rest position at alpha 0. It is mid-fade
        // at 0.25 s and at alpha 1 and rest by 0.6 s.
        Assert.Equal(rest.y - 25f, rect.anchoredPosition.y);
        Assert.Equal(0f, decoration.GetComponent<CanvasGroup>().alpha);
        GameRun.seconds(0.25f);
        Assert.InRange(decoration.GetComponent<CanvasGroup>().alpha, 0.3f, 0.99f);
        GameRun.seconds(0.35f);
        Assert.Equal(1f, decoration.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(rest, rect.anchoredPosition);
        Assert.False(special.activeSelf);
        Assert.Equal(Color.white, get<Text>(tabs[1], "m_textTabName").color);

        // The marker sits 20 left of the tab's left edge when the layout runs.
        tabs[1].GetComponent<RectTransform>().sizeDelta = new Vector2(200f, 60f);
        tabs[1].setActiveMarker(true);
        tabs[1].SetLayoutHorizontal();
        var marker = get<RectTransform>(tabs[1], "m_uiMarker");
        Assert.True(marker.gameObject.activeSelf);
        // The x of −120 is half the 200 width, giving the tab's left edge, then 20 more. The y of
        // −5 is asserted as it stands.
        Assert.Equal(new Vector2(-120f, -5f), marker.anchoredPosition);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void optionAndReviewWindowsOpenOverTheHudAndCloseLikeGameWindows()
    {
        GameRun.startPlayer();
        var hud = GameRun.play.uiPlayScene.mainCanvas;
        GameRun.play.uiPlayScene.uiPlayTop.onOpenOptionWindow();
        var option = top<UIOptionWindow>();
        Assert.Contains("[UIOptionWindow]", GameRun.screen);
        // While a window is open, the HUD canvas is disabled. It returns only after the last
        // window closes.
        Assert.False(hud.enabled);
        GameUIManager.instance.openReviewWindow(new UIGameWindowCreateData());
        var review = top<UIReviewWindow>();
        // The option window under the review window is dimmed to 0.05, checked to 3 decimals, and
        // returns to 1 once it is on top again.
        Assert.Equal(0.05f, option.GetComponent<CanvasGroup>().alpha, 3);
        review.onClose();
        GameRun.seconds(0.5f);
        Assert.Same(option, GameUIManager.instance.topWindow);
        Assert.Equal(1f, option.GetComponent<CanvasGroup>().alpha);
        option.onClose();
        GameRun.waitNoWindow();
        Assert.True(hud.enabled);
        Assert.DoesNotContain("[UIOptionWindow]", GameRun.screen);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void chestOpenedStateIsSavedAndAnOpenedChestGoesStraightToItsInfo()
    {
        GameRun.startPlayer();
        var opened = user.userChest.addChest((int)eChest.Silver);
        var closed = user.userChest.addChest((int)eChest.Silver);
        // A Silver chest rolls a reward of 30 to 80.
        Assert.InRange(opened.rewardCount, 30, 80);
        user.userChest.setOpened(opened.uid, true);
        // closed.uid + 1 is a uid of no chest added here, and marking it opened leaves isOpened
        // false.
        user.userChest.setOpened(closed.uid + 1, true);
        Assert.False(user.userChest.isOpened(closed.uid + 1));
        restart();
        var chests = items<UIPlayChestNotificatorItem>(GameRun.play.uiPlayScene.uiPlayTop.uiPlayChestNotificator);
        Assert.Equal(new[] { true, false }, chests.Select(c => get<Image>(c, "m_openIcon").gameObject.activeSelf));
        // An opened chest skips the open window: the info window is the only window and shows the
        // saved reward.
        chests[0].onClick();
        Assert.Equal(opened.rewardCount.ToString(), text(top<UIChestInfoWindow>(), "m_textPieces"));
        Assert.Equal(1, GameUIManager.instance.windowCount);
        Assert.False(user.userChest.isOpened(closed.uid));
    }

    [Fact]
    public void dailyReserveBooksTheNextRowWrappingAroundAndPaysWhatWasBookedAfterARestart()
    {
        GameRun.startPlayer();
        // Two reserves move curTableId from 1 to 3. The window then shows row 3's reward, 300.
        user.userDailyReserve.reserve();
        user.userDailyReserve.reserve();
        Assert.Equal(3, user.userDailyReserve.curTableId);
        GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Reserve);
        var window = top<UIDailyReserveWindow>();
        Assert.Equal("300", text(window, "m_textRewardCount"));
        DateTime before = DateTime.Now;
        window.onReserve();
        DateTime end = DateTime.Parse(user.userDailyReserve.reserveEndTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        // The booked end is 14400 s after reserving, bracketed by the times taken before and after
        // the call.
        Assert.InRange(end, before.AddSeconds(14400), DateTime.Now.AddSeconds(14400));
        Assert.False(user.userDailyReserve.isGetReward);
        restart();
        // The end time survives a restart unchanged.
        Assert.Equal(end, DateTime.Parse(user.userDailyReserve.reserveEndTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
        GameUIManager.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.AcquireFirst);
        window = top<UIDailyReserveWindow>();
        Assert.Equal("300", text(window, "m_textRewardCount"));
        window.onAcquire();
        // Acquiring gives 320 + 300 = 620 and marks the reward taken.
        Assert.Equal(620, gold);
        Assert.True(user.userDailyReserve.isGetReward);
        Assert.Equal(string.Empty, user.userDailyReserve.reserveEndTime);
        // Closed before the offer to book the next one: the restart offers it.
        GameRun.start(GameRun.folder);
        Assert.Equal("Reserve a gift", text(top<UIDailyReserveWindow>(), "m_textTitle"));
    }

    [Fact]
    public void aquariumSlotsFillUpGrowToTheTableMaxAndTheSafeBanksOnlyTheFeedingsGold()
    {
        GameRun.startPlayer();
        int id = UserAquarium.DefaultAquariumId;
        var fish = user.userAquarium;
        Assert.True(fish.addFish(id, 1) && fish.addFish(id, 3));
        Assert.False(fish.addFish(id, 6));
        // Three added slots reach the maximum of five, the count listed after the restart.
        for (int i = 0; i < 3; ++i)
        {
            Assert.False(fish.isMaxSlot(id));
            fish.addSlot(id);
        }
        Assert.True(fish.isMaxSlot(id));
        // The safe holds no gold before any feeding has run.
        Assert.Equal(0, fish.getSafeGold(id));

        // A whole feeding of Sardine and Sea Bream earns (100 + 1250) * 0.5; a fish put in after
        // it ended or taken out changes nothing.
        fish.reviveScheduler(id);
        feedAgo(600);
        Assert.Equal(675, fish.getSafeGold(id));
        Assert.True(fish.addFish(id, 6));
        fish.removeFish(id, 0);
        Assert.Equal(675, fish.getSafeGold(id));
        restart();
        fish = user.userAquarium;
        // After the restart, slot 0 is empty from the removal, 3 stays in slot 1, 6 filled the
        // first empty slot at index 2, and slots 3 and 4 are empty.
        Assert.Equal(new[] { 0, 3, 6, 0, 0 }, Enumerable.Range(0, fish.getSlotCount(id)).Select(s => fish.getSlot(id, s).fishId));
        Assert.Equal(675, fish.getSafeGold(id));
        fish.collectGold(id);
        // Collecting gives 320 + 675 = 995.
        Assert.Equal(995, gold);
        fish.reviveScheduler(id);
        // A feeding just restarted has earned at most 1 gold in the moments since.
        Assert.InRange(fish.getSafeGold(id), 0, 1);
    }
}
