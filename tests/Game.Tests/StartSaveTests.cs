/*
 * Checks that a player's state survives a restart from the save folder and that a few text
 * components fill themselves in. The first two tests change state, reset User.instance and start
 * again on GameRun.folder, so every later assert reads only what was loaded. The gold tests build
 * a Text with GoldTextCounterListener by hand and step game time with GameRun.seconds to watch the
 * count run.
 */
using System;
using System.IO;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartSaveTests
{
    [Fact]
    public void profileAndShopCooldownSurviveARestartOnTheSameFolder()
    {
        GameRun.startPlayer();
        User u = User.instance;
        // Starting gold is 320, as the gold text test reads, so 5320 is expected after the
        // restart; the direct rod upgrade below spends nothing, as the max-level test's 10320 also
        // shows.
        u.userCurrency.increaseGold(5000);
        u.userCarry.addFish(3);
        u.userCatalog.addFish(3);
        u.userRod.upgrade();
        u.userBoat.acquire(2);
        u.userBoat.equip(2);
        u.userCrew.acquire(3);
        u.userCrew.equip(3);
        u.userOptionItem.acquire(2, 4);
        u.userOptionItem.equip(eAbilityType.HideBait, 2);
        int chestUid = u.userChest.addChest((int)eChest.Silver).uid;
        u.userChest.setOpened(chestUid, true);
        Assert.True(u.userAquarium.addFish(UserAquarium.DefaultAquariumId, 4));
        GameSchedulerManager.instance.CreateScheduler(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold, DateTime.Now, TimeSpan.FromMinutes(10), null);
        // Saving the shop scheduler here is what lets the ten-minute cooldown come back after the
        // restart.
        GameSchedulerManager.instance.saveShopScheduler();

        u.initialize(); // a new process starts from nothing but the save
        PlayScene play = GameRun.start(GameRun.folder);
        GameRun.waitNoWindow();

        Assert.Equal(5320, u.userCurrency.gold);
        var carry = u.userCarry.getEnumerator();
        Assert.True(carry.MoveNext());
        Assert.Equal(3, carry.Current.fishTableId);
        Assert.Equal(2, u.userRod.level);
        Assert.Equal(2, u.userBoat.equipId);
        Assert.Equal(3, u.userCrew.equipId);
        Assert.Equal(4, u.userOptionItem.getCount(2));
        Assert.Equal(2, u.userOptionItem.getEquipId(eAbilityType.HideBait));
        Assert.True(u.userChest.isOpened(chestUid));
        Assert.True(u.userCatalog.isCaught(3));
        Assert.Equal(4, u.userAquarium.getSlot(UserAquarium.DefaultAquariumId, 0).fishId);
        Assert.Equal(PlayStateMachine.eCase.Play, play.playStateMachine.curCase);
        ScheduleWork work = GameSchedulerManager.instance.GetScheduleWork(eSchedulerType.Shop, (int)eAdsSystem.ShopFreeGold);
        // Ten minutes were left when saved, so the remainder after a quick restart falls just
        // under ten; 9.5 leaves half a minute for the start itself.
        Assert.InRange(work.RemainingTime.TotalMinutes, 9.5, 10);
        // The HUD shows the one carried fish and the upgraded level 2.
        Assert.Contains("1/20", GameRun.screen);
        Assert.Contains("Lv 2", GameRun.screen);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void newPlayerIsSavedAtOnceAndAfterTheCartoonRestartsIntoTheIntro()
    {
        GameRun.startNew();
        // This is checked before the cartoon is skipped, so the file cannot come from the
        // cartoon's end.
        Assert.True(File.Exists(UserDataSerializer.filePath));
        UnityEngine.Object.FindObjectOfType<UICartoon>().onSkip();
        GameRun.seconds(4.5f);
        Assert.Equal(10, TutorialManager.instance.current.id);

        // After this restart no cartoon plays, and the intro resumes at the same tutorial 10 it
        // had reached.
        User.instance.initialize();
        PlayScene play = GameRun.start(GameRun.folder);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UICartoon>());
        Assert.Equal(PlayStateMachine.eCase.Intro, play.playStateMachine.curCase);
        Assert.Equal(10, TutorialManager.instance.current.id);
    }

    [Fact]
    public void stringTableApplyersPutTheStringOfTheirId()
    {
        GameRun.startPlayer();
        Text text = applyer<Text, UIStringTableApplyer>((int)eString.Aquarium);
        TextMesh mesh = applyer<TextMesh, TextMeshStringTableApplyer>((int)eString.Boat);
        // One frame lets both applyers write the strings of their ids.
        StandIn.frame();
        Assert.Equal("Aquarium", text.text);
        Assert.Equal("Boat", mesh.text);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void goldTextShowsTheGoldWhenEnabledAndCountsAChangeInHalfASecond()
    {
        GameRun.startPlayer();
        Text text = goldText();
        Assert.Equal("320", text.text);

        User.instance.userCurrency.increaseGold(12345);
        GameRun.seconds(0.2f);
        // Separators are stripped so the value shown mid-count parses; 0.2 s into a half-second
        // count it lies strictly between 320 and 12,665.
        long shown = long.Parse(text.text.Replace(",", ""));
        Assert.InRange(shown, 321, 12664);
        GameRun.seconds(0.35f);
        // After 0.55 s in all the count is over and shows 320 + 12,345 with separators.
        Assert.Equal("12,665", text.text);
        Assert.Empty(StandIn.errors);
    }

    [Fact]
    public void goldCountRestartsFromTheOldGoldOnAChangeWhileCounting()
    {
        GameRun.startPlayer();
        Text text = goldText();
        User.instance.userCurrency.increaseGold(1000000);
        GameRun.seconds(0.2f);
        // Gold is 1,000,320 here; the drop to 1,000,000 restarts the count from 1,000,320, so 0.2
        // s later the shown value lies strictly between the two.
        User.instance.userCurrency.decreaseGold(320);
        GameRun.seconds(0.2f);
        Assert.InRange(long.Parse(text.text.Replace(",", "")), 1000001, 1000319);
        GameRun.seconds(0.35f);
        Assert.Equal("1,000,000", text.text);
    }

    /// <summary>
    /// A gold text as the HUD prefab holds it: a Text with the listener.
    /// </summary>
    private static Text goldText()
    {
        GameObject obj = new GameObject("GoldText");
        Text text = obj.AddComponent<Text>();
        obj.AddComponent<GoldTextCounterListener>();
        return text;
    }

    /// <summary>
    /// A label as a prefab holds it: the text component and the applyer with its serialized id.
    /// </summary>
    private static TText applyer<TText, TApplyer>(int stringId) where TText : Component where TApplyer : MonoBehaviour
    {
        GameObject obj = new GameObject("Label");
        TText text = obj.AddComponent<TText>();
        TApplyer applyer = obj.AddComponent<TApplyer>();
        // GameRun.set writes the applyer's m_stringId field by name, as a prefab's serialized
        // value would be.
        GameRun.set(applyer, "m_stringId", stringId);
        return text;
    }
}
