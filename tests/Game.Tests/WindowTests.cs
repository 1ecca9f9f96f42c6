/*
 * Exercises the game's windows through GameUIManager: stacking and dimming, message and toast
 * windows, the carry window's selling and aquarium sending, the upgrade and not-enough-gold
 * windows, and the ad cooldowns kept by GameSchedulerManager. Every test starts a player with 320
 * gold from GameRun.startPlayer and opens windows through the HUD or the manager. It waits half a
 * second after each open or close, so fades end before it asserts. on() reads serialized members
 * by name and lists the active ones, so button states compare as one string; work() returns a
 * running cooldown or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameRun;

public class WindowTests
{
    /// <summary>
    /// These shortcuts read the singletons on every use, so each test sees the instances made by
    /// its own start.
    /// </summary>
    static User user { get { return User.instance; } }
    static UIPlayBottom bottom { get { return GameRun.play.uiPlayScene.uiPlayBottom; } }
    static GameUIManager ui { get { return GameUIManager.instance; } }
    /// <summary>
    /// Multi-line window texts are joined with Environment.NewLine, so expected strings use nl.
    /// </summary>
    static string nl { get { return Environment.NewLine; } }

    /// <summary>The names, among these serialized objects or components, of those active.</summary>
    static string on(object o, params string[] names)
    {
        // Each member may be a GameObject or a Component, which is read through its gameObject;
        // activeSelf is the object's own flag, whatever its parents. Names keep their argument
        // order, none active gives an empty string, and a member of neither type fails the cast.
        return string.Join(" ", names.Where(n => { object v = get<object>(o, n); return (v as GameObject ?? ((Component)v).gameObject).activeSelf; }));
    }

    /// <summary>The net opened from the HUD, its opening fade done.</summary>
    static UICarryWindow openCarry()
    {
        bottom.onOpenCarryWindow();
        // Half a second lets the opening fade end before the window is looked up and clicked.
        GameRun.seconds(0.5f);
        return GameRun.window<UICarryWindow>();
    }

    static ScheduleWork work(eSchedulerType type, eAdsSystem key) { return GameSchedulerManager.instance.GetScheduleWork(type, (int)key); }

    [Fact]
    public void aWindowOverAnotherDimsItAndOneTouchOnTheBlockClosesIt()
    {
        GameRun.startPlayer();
        bottom.onOpenBoxMenuWindow();
        GameRun.seconds(0.5f);
        var box = GameRun.window<UIBoxMenuWindow>();
        int closes = 0, yes = 0;
        var msg = ui.openMessageWindow(UIMessageWindow.eType.YesNo, "Sure?", () => yes++, null, () => closes++);
        // A close during the opening fade is ignored: the message stays on top, both windows stay
        // open, and the box under it is dimmed.
        msg.onClose();
        GameRun.seconds(0.5f);
        Assert.Same(msg, ui.topWindow);
        Assert.Equal(2, ui.windowCount);
        Assert.Equal(0.05f, box.GetComponent<CanvasGroup>().alpha, 3);

        // One touch on the block closes the message; the Yes that follows finds it closing and
        // does nothing, so only the close callback runs.
        get<UIWindowBlock>(msg, "m_windowBlock").OnPointerUp(null);
        msg.onClickYes();
        GameRun.seconds(0.5f);
        Assert.Equal("1 0", closes + " " + yes);
        Assert.Same(box, ui.topWindow);
        Assert.Equal(1f, box.GetComponent<CanvasGroup>().alpha);

        // The back key closes the top window.
        StandIn.pressKey(KeyCode.Escape);
        GameRun.waitNoWindow();
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void messageWindowsShowTheirButtonsAndCallBackAfterTheFade()
    {
        GameRun.startPlayer();
        // Each type maps to the buttons it shows; a toast shows none and closes itself, so it gets
        // no click.
        var buttons = new Dictionary<UIMessageWindow.eType, string> {
            { UIMessageWindow.eType.None, "m_btnClose" }, { UIMessageWindow.eType.Ok, "m_btnOk" },
            { UIMessageWindow.eType.YesNo, "m_btnYes m_btnNo" }, { UIMessageWindow.eType.Toast, "" } };
        foreach (var pair in buttons)
        {
            var calls = new List<string>();
            var w = ui.openMessageWindow(pair.Key, "Hello", () => calls.Add("yes"), () => calls.Add("no"), () => calls.Add("close"));
            Assert.Equal(pair.Value, on(w, "m_btnClose", "m_btnOk", "m_btnYes", "m_btnNo"));
            Assert.Contains("Hello", GameRun.screen);
            GameRun.seconds(0.5f);
            if (pair.Key == UIMessageWindow.eType.YesNo) w.onClickYes();
            else if (pair.Key != UIMessageWindow.eType.Toast) w.onClose();
            StandIn.frame();
            // Callbacks wait for the closing fade: nothing has run after one frame, and one call
            // has run a second later.
            Assert.Empty(calls);
            GameRun.seconds(1f);
            // Yes runs only the yes callback, not close as well.
            Assert.Equal(pair.Key == UIMessageWindow.eType.YesNo ? "yes" : "close", string.Join(",", calls));
            Assert.Equal(0, ui.windowCount);
        }
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void toastsShowTextGoldSpriteOrPackageAndCloseThemselves()
    {
        GameRun.startPlayer();
        bool closed = false;
        ui.openToastWindow("Hello", () => closed = true);
        // The text toast shows within a second and closes itself within two, calling its callback.
        GameRun.seconds(1f);
        Assert.Contains("Hello", GameRun.screen);
        GameRun.seconds(1f);
        Assert.True(closed);
        Assert.Equal(0, ui.windowCount);

        ui.openGoldToastWindow("Gold acquired!", 12345);
        Assert.Contains("12,345", GameRun.screen);
        GameRun.seconds(0.5f);
        var image = ui.openImageToastWindow("Item", "IconGold");
        GameRun.seconds(0.5f);
        Assert.Equal("IconGold", get<Image>(image, "m_imgIcon").sprite.name);
        // Reward row 7's package lists each reward on its own line, with its amount formatted.
        var package = GameTableManager.instance.getRow<RewardRow>(eTable.Reward, 7);
        var toast = ui.openPackageToastWindow(package.rewardPackageId);
        Assert.Equal("No Ads acquired!" + nl + "Gold 20,000 acquired!", text(toast, "m_desc"));
        // Five seconds leaves room for the remaining toasts to close themselves.
        GameRun.waitNoWindow(5f);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void carryWindowSellsWithTheCrewBonusThenOffersTheAdAtSea()
    {
        GameRun.startPlayer();
        // Moving 50 puts the player at sea, where a sale starts the ad cooldown.
        GameRun.play.fishingMgr.player.move(50f);
        user.userCrew.acquire(3);
        user.userCrew.equip(3);
        user.userCarry.addFish(3);
        var w = openCarry();
        var screen = GameRun.screen;
        Assert.Contains("1/" + user.userStatus.maxCarry, screen);
        Assert.Contains("1,250", screen);
        // Crew 3 adds 187 to the 1,250 of fish 3, which fits a 15 percent bonus truncated from
        // 187.5; the sale pays 1,437.
        Assert.Contains("+187", screen);
        Assert.Equal(3, Assert.Single(items<UIFishLayoutGroupItem>(get<UILayoutGroup>(w, "m_uiFishLayoutGroup"))).tableId);

        w.onSell();
        StandIn.frame();
        Assert.Equal(320 + 1437, user.userCurrency.gold);
        Assert.Equal(0, user.userCarry.count);
        Assert.Empty(items<UIFishLayoutGroupItem>(get<UILayoutGroup>(w, "m_uiFishLayoutGroup")));
        Assert.Equal("m_btnAdsSell", on(w, "m_btnSell", "m_btnAdsSell"));
        // The ad sale's three-minute cooldown shows as 03:00, or 02:59 if a second has already
        // ticked.
        Assert.Contains(text(w, "m_textRemainSell"), new[] { "03:00", "02:59" });
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void carrySendModeSendsAFishToTheAquariumAndAnEmptyNetToasts()
    {
        GameRun.startPlayer();
        user.userCarry.addFish(1);
        user.userCarry.addFish(2);
        var w = openCarry();
        Assert.Equal("", on(w, "m_objAquariumMarker"));
        w.onSendAquarium();
        GameRun.seconds(0.5f);
        Assert.Equal("m_objSendPanel", on(w, "m_objSellPanel", "m_objSendPanel"));
        var fish = items<UIFishLayoutGroupItem>(get<UILayoutGroup>(w, "m_uiFishLayoutGroup"));
        Assert.All(fish, f => Assert.Equal(UIFishLayoutGroupItem.ItemType.SendAquarium, f.itemType));

        // The clicked fish leaves the net for the current aquarium, and the list rebuilds with the
        // one fish left.
        fish[0].onClick();
        StandIn.frame();
        Assert.Equal(1, user.userAquarium.getFishcount(user.userInfo.curAquariumId));
        Assert.Equal(1, user.userCarry.count);
        Assert.Single(items<UIFishLayoutGroupItem>(get<UILayoutGroup>(w, "m_uiFishLayoutGroup")));
        // With one fish sent the gauge reads 1/2 and the marker turns on.
        Assert.Equal("1/2", text(w, "m_textSendAquriumGauge"));
        Assert.Equal("m_objAquariumMarker", on(w, "m_objAquariumMarker"));

        w.onCancel();
        GameRun.seconds(0.5f);
        Assert.Equal("m_objSellPanel", on(w, "m_objSellPanel", "m_objSendPanel"));
        // Cancel turns the same item objects back into net items rather than making new ones.
        Assert.Equal(UIFishLayoutGroupItem.ItemType.Fishnet, fish[1].itemType);
        w.onSell();
        w.onSendAquarium();
        // Selling empties the net, so send mode refuses with a toast.
        Assert.Contains("The fishnet is empty.", GameRun.screen);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void boxMenuUpgradesWithGoldOrAdAndAsksForTheShortfall()
    {
        GameRun.startPlayer();
        buildShopPrefab();
        bottom.onOpenBoxMenuWindow();
        GameRun.seconds(0.5f);
        var box = GameRun.window<UIBoxMenuWindow>();
        var rows = items<UIUpgradeLayoutGroupItem>(get<UILayoutGroup>(box, "m_uiUpgradeLayoutGroup"));
        Assert.Equal(new[] { "Rod", "Fish Line", "Reel" }, rows.Select(r => text(r, "m_textName")));
        string[] contents = { "m_objUpgradeButtonContent", "m_objUgradeAdsButtonContent", "m_objUpgradeMaxButtonContent" };
        // The rod costs 500 (320 plus the 180 shortfall asked below), more than the player has, so
        // its row shows the ad content.
        Assert.Equal("m_objUgradeAdsButtonContent", on(rows[0], contents));

        // The gold upgrade is still tried here; without enough gold it asks for the shortfall
        // instead of spending.
        rows[0].onUpgrade();
        GameRun.seconds(0.5f);
        Assert.Contains("You need 180 more gold." + nl + "Go to the shop?", GameRun.screen);
        Assert.Equal(320, user.userCurrency.gold);
        // The shop takes the box menu over, which stays dimmed under it.
        GameRun.window<UINotEnoughGoldWindow>().onClickYes();
        GameRun.seconds(0.5f);
        var shop = GameRun.window<UIShopWindow>();
        Assert.Equal(0.05f, box.GetComponent<CanvasGroup>().alpha, 3);
        Assert.False(shop.isPrevWindowTwenning);
        shop.onClose();
        GameRun.seconds(0.5f);
        Assert.Equal(1f, box.GetComponent<CanvasGroup>().alpha);

        // The reel costs 200 (320 down to 120); its next level is taken by ad at no gold and is
        // the last, so the max content shows.
        var reel = rows[2];
        Assert.Equal("m_objUpgradeButtonContent", on(reel, contents));
        reel.onUpgrade();
        Assert.Equal(120, user.userCurrency.gold);
        Assert.Equal("Lv 2", text(reel, "m_textLevel"));
        Assert.Equal("m_objUgradeAdsButtonContent", on(reel, contents));
        reel.onAdsUpgrade();
        Assert.Equal(120, user.userCurrency.gold);
        Assert.Equal("Lv 3", text(reel, "m_textLevel"));
        Assert.Equal("m_objUpgradeMaxButtonContent", on(reel, contents));
        // Only the box menu is open at the end: neither upgrade opened a window.
        Assert.Equal(1, ui.windowCount);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void rodUpgradeWindowUpgradesOncePerOpeningThenShowsOnlyOk()
    {
        GameRun.startPlayer();
        // 680 more makes 1,000, enough for the 500 rod upgrade with 500 left.
        user.userCurrency.increaseGold(680);
        string[] buttons = { "m_btnUpgrade", "m_btnAdsUpgrade", "m_btnOk" };
        var w = ui.openUpgradeWindow(new UIGameWindowCreateData());
        GameRun.seconds(0.5f);
        Assert.Equal("m_btnUpgrade m_btnAdsUpgrade", on(w, buttons));
        Assert.Equal("500", text(w, "m_textPrice"));
        w.onUpgrade();
        Assert.Equal(500, user.userCurrency.gold);
        Assert.Equal("Lv 2", text(w, "m_textItemLevel"));
        // Once upgraded, this opening offers only Ok; a new opening offers both upgrades again.
        Assert.Equal("m_btnOk", on(w, buttons));
        Assert.Equal("m_objUpgradeCompleteDesc", on(w, "m_objUpgradeDesc", "m_objUpgradeCompleteDesc"));
        w.onClose();
        GameRun.seconds(0.5f);

        w = ui.openUpgradeWindow(new UIGameWindowCreateData());
        GameRun.seconds(0.5f);
        Assert.Equal("m_btnUpgrade m_btnAdsUpgrade", on(w, buttons));
        // The ad upgrade raises the rod to level 3 without spending gold.
        w.onAdsUpgrade();
        Assert.Equal(3, user.userRod.level);
        Assert.Equal(500, user.userCurrency.gold);
        Assert.Equal("m_btnOk", on(w, buttons));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void notEnoughGoldWindowTellsTheShortfallGoesToTheShopAndGivesAdGold()
    {
        GameRun.startPlayer();
        buildShopPrefab();
        var w = ui.openNotEnoughGoldWindow(180);
        GameRun.seconds(0.5f);
        Assert.Equal("You need 180 more gold." + nl + "Go to the shop?", text(w, "m_textDesc"));
        // The ad reward is a random amount in this range; no cooldown runs yet, so no time shows.
        Assert.Equal("100 ~ 500", text(w, "m_textReward"));
        Assert.Equal("", text(w, "m_textAdsRemainTime"));
        w.onAdsGold();
        StandIn.frame();
        long reward = user.userCurrency.gold - 320;
        Assert.InRange(reward, 100, 500);
        Assert.Contains(reward.ToString(), GameRun.screen);
        // Taking the ad reward starts a five-minute cooldown on ShopFreeGold; the 299 to 300 s
        // range allows for elapsed time.
        Assert.InRange(work(eSchedulerType.Shop, eAdsSystem.ShopFreeGold).RemainingTime.TotalSeconds, 299, 300);
        GameRun.waitNoWindow(5f);

        w = ui.openNotEnoughGoldWindow(180);
        GameRun.seconds(0.5f);
        Assert.Contains(text(w, "m_textAdsRemainTime"), new[] { "05:00", "04:59" });
        // During the cooldown a second ad gold gives nothing and the window stays open on top.
        w.onAdsGold();
        StandIn.frame();
        Assert.Equal(320 + reward, user.userCurrency.gold);
        Assert.Same(w, ui.topWindow);

        // Yes replaces the message with the shop on its Special tab, so one window remains.
        w.onClickYes();
        GameRun.seconds(0.5f);
        var shop = GameRun.window<UIShopWindow>();
        var tab = get<UIWindowTab>(shop, "m_uiWindowTab");
        Assert.Equal(1, ui.windowCount);
        Assert.Equal((int)eShopTab.Special, tab.selectedIndex);
        shop.setTab(eShopTab.OptionItem);
        w = ui.openNotEnoughGoldWindow(50);
        GameRun.seconds(0.5f);
        // With the shop already open, Yes reuses it and switches it back to Special rather than
        // opening a second shop.
        w.onClickYes();
        GameRun.seconds(0.5f);
        Assert.Same(shop, ui.topWindow);
        Assert.Equal(1, ui.windowCount);
        Assert.Equal((int)eShopTab.Special, tab.selectedIndex);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void goldIsNeverSpentWithoutEnoughEvenWhenTheGoldButtonShows()
    {
        GameRun.startPlayer();
        // With no ads the rows show the gold content even when gold is short.
        user.userInfo.isNoAds = true;
        bottom.onOpenBoxMenuWindow();
        GameRun.seconds(0.5f);
        var rows = items<UIUpgradeLayoutGroupItem>(get<UILayoutGroup>(GameRun.window<UIBoxMenuWindow>(), "m_uiUpgradeLayoutGroup"));
        Assert.Equal("m_objUpgradeButtonContent", on(rows[0], "m_objUpgradeButtonContent", "m_objUgradeAdsButtonContent"));
        rows[2].onUpgrade();
        // The reel takes 200 and leaves 120; the fish line then needs 80 more, so it also costs
        // 200, and nothing is spent.
        rows[1].onUpgrade();
        GameRun.seconds(0.5f);
        Assert.Equal(120, user.userCurrency.gold);
        Assert.Equal(1, user.userFishLine.level);
        Assert.Contains("You need 80 more gold." + nl + "Go to the shop?", GameRun.screen);
        GameRun.window<UINotEnoughGoldWindow>().onClose();
        GameRun.seconds(0.5f);

        user.userCurrency.increaseGold(80);
        rows[1].onUpgrade();
        Assert.Equal(0, user.userCurrency.gold);
        Assert.Equal(2, user.userFishLine.level);
        // A rod upgrade at 0 gold asks for the whole 500 and keeps level 1.
        ui.openUpgradeWindow(new UIGameWindowCreateData());
        GameRun.seconds(0.5f);
        GameRun.window<UIUpgradeWindow>().onUpgrade();
        GameRun.seconds(0.5f);
        Assert.Equal(0, user.userCurrency.gold);
        Assert.Equal(1, user.userRod.level);
        Assert.Contains("You need 500 more gold." + nl + "Go to the shop?", GameRun.screen);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void saleAddsTheTruncatedCrewBonusAndNoBonusShowsNoPlus()
    {
        GameRun.startPlayer();
        user.userCarry.addFish(1);
        user.userCarry.addFish(2);
        var w = openCarry();
        // Fish 1 and 2 sell for 250 together; without a crew bonus the bonus text is empty, not
        // +0.
        Assert.Equal("250", text(w, "m_textPrice"));
        Assert.Equal("", text(w, "m_textBonusPrice"));
        w.onSell();
        Assert.Equal(320 + 250, user.userCurrency.gold);

        user.userCrew.acquire(3);
        user.userCrew.equip(3);
        user.userCarry.addFish(1);
        user.userCarry.addFish(2);
        // refresh re-reads the net and the crew, which changed while the window was open.
        w.refresh();
        // 15 percent of 250 is 37.5, truncated to 37, so the sale pays 287.
        Assert.Equal("+37", text(w, "m_textBonusPrice"));
        w.onSell();
        Assert.Equal(320 + 250 + 287, user.userCurrency.gold);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void adCooldownsStartOnlyAtSeaWithAdsAndCountDownToTheirEnd()
    {
        GameRun.startPlayer();
        var w = openCarry();
        string[] buttons = { "m_btnSell", "m_btnAdsSell" };
        user.userCarry.addFish(1);
        w.onSell();
        // The player is not at sea, so no cooldown starts and the plain sell button stays.
        Assert.Null(work(eSchedulerType.Shop, eAdsSystem.SellCarryFish));
        Assert.Equal("m_btnSell", on(w, buttons));

        GameRun.play.fishingMgr.player.move(50f);
        user.userInfo.isNoAds = true;
        user.userCarry.addFish(1);
        w.onSell();
        Assert.Null(work(eSchedulerType.Shop, eAdsSystem.SellCarryFish));
        Assert.Equal("m_btnSell", on(w, buttons));

        user.userInfo.isNoAds = false;
        user.userCarry.addFish(1);
        w.onSell();
        var cooldown = work(eSchedulerType.Shop, eAdsSystem.SellCarryFish);
        user.userCarry.addFish(1);
        w.onSell();
        // A sale while the cooldown runs neither replaces nor restarts it.
        Assert.Same(cooldown, work(eSchedulerType.Shop, eAdsSystem.SellCarryFish));
        Assert.Equal("m_btnAdsSell", on(w, buttons));
        user.userCarry.addFish(3);
        w.onAdsSell();
        // The 400 comes from the four onSell calls on fish 1, and the 1,250 from the ad sale of
        // fish 3.
        Assert.Equal(320 + 400 + 1250, user.userCurrency.gold);
        // Backdating the start by 180 s ends the three-minute cooldown; two frames let the
        // scheduler drop it and the window switch back.
        cooldown.restart(DateTime.Now.AddSeconds(-180));
        StandIn.frames(2);
        Assert.Null(work(eSchedulerType.Shop, eAdsSystem.SellCarryFish));
        Assert.Equal("m_btnSell", on(w, buttons));
        w.onClose();
        GameRun.seconds(0.5f);

        var freeGold = GameSchedulerManager.instance.CreateScheduler(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold, DateTime.Now, TimeSpan.FromMinutes(90), null);
        var gold = ui.openNotEnoughGoldWindow(10);
        StandIn.frame();
        // Minutes are not folded into hours: 90 minutes shows as 90:00.
        Assert.Contains(text(gold, "m_textAdsRemainTime"), new[] { "90:00", "89:59" });
        freeGold.restart(DateTime.Now.AddMinutes(-90));
        StandIn.frames(2);
        Assert.Equal("", text(gold, "m_textAdsRemainTime"));
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void upgradesStopAtTheMaxLevel()
    {
        GameRun.startPlayer();
        user.userCurrency.increaseGold(10000);
        // Direct upgrades stop at level 4 and take no gold, so the gold stays at 10,320.
        for (int i = 0; i < 5; i++) user.userRod.upgrade();
        Assert.Equal(4, user.userRod.level);
        bottom.onOpenBoxMenuWindow();
        GameRun.seconds(0.5f);
        var rod = items<UIUpgradeLayoutGroupItem>(get<UILayoutGroup>(GameRun.window<UIBoxMenuWindow>(), "m_uiUpgradeLayoutGroup"))[0];
        Assert.Equal("m_objUpgradeMaxButtonContent", on(rod, "m_objUpgradeButtonContent", "m_objUgradeAdsButtonContent", "m_objUpgradeMaxButtonContent"));
        // At the max level the row's button is also not interactable, and none of the upgrade
        // calls below changes anything.
        Assert.False(get<Button>(rod, "m_btnUpgrade").interactable);
        rod.onUpgrade();
        rod.onAdsUpgrade();
        var w = ui.openUpgradeWindow(new UIGameWindowCreateData());
        GameRun.seconds(0.5f);
        w.onUpgrade();
        w.onAdsUpgrade();
        GameRun.seconds(0.5f);
        Assert.Equal(4, user.userRod.level);
        Assert.Equal(10320, user.userCurrency.gold);
        Assert.Equal("", on(w, "m_btnOk"));
        // At max the upgrade window shows no Ok and no not-enough-gold window opens, so only the
        // box menu and the upgrade window are open.
        Assert.Equal(2, ui.windowCount);
        Assert.Empty(StandIn.errors);
    }
}
