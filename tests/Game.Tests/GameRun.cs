using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as example/Host does (the start object on a save folder, frames run) and gives
/// the tests what the player sees.
/// </summary>
public static class GameRun
{
    public static string folder;

    /// <summary>
    /// A new player on a new save folder, run to the play scene.
    /// </summary>
    public static PlayScene startNew()
    {
        return start(Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N")));
    }

    /// <summary>
    /// Restarts the game on a save folder and runs it until the play scene is up.
    /// </summary>
    public static PlayScene start(string saveFolder)
    {
        folder = saveFolder;
        Directory.CreateDirectory(folder);
        StandIn.reset();
        Application.persistentDataPath = folder;
        new GameObject("GameMain").AddComponent<GameMain>();
        for (int i = 0; i < 30 * 30 && !(GameSceneManager.instance.currentScene is PlayScene); ++i)
        {
            StandIn.frame();
        }
        Assert.IsType<PlayScene>(GameSceneManager.instance.currentScene);
        StandIn.frames(2);
        return play;
    }

    /// <summary>
    /// A player who has seen the cartoon, done the intro tutorials and booked a daily gift for
    /// tomorrow, restarted on that save and run until the first map's flight has closed: the HUD is up and
    /// fishing is idle.
    /// </summary>
    public static PlayScene startPlayer()
    {
        startNew();
        User.instance.userInfo.isShowCartoon = true;
        User.instance.userDailyReserve.reserveEndTime = DateTime.Now.AddDays(1).ToString("o", CultureInfo.InvariantCulture);
        TutorialManager.instance.skipAll();
        start(folder);
        waitNoWindow();
        return play;
    }

    public static PlayScene play { get { return GameSceneManager.instance.currentScene as PlayScene; } }

    public static T window<T>() where T : UIWindow
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static void seconds(float unscaledSeconds)
    {
        StandIn.seconds(unscaledSeconds);
    }

    public static void waitNoWindow(float maxSeconds = 30f)
    {
        for (int i = 0; i < maxSeconds * 30 && GameUIManager.instance.windowCount > 0; ++i)
        {
            StandIn.frame();
        }
        StandIn.frames(10);
        Assert.Equal(0, GameUIManager.instance.windowCount);
    }

    public static List<string> screen { get { return StandIn.screen(); } }

    public static bool until(Func<bool> done, float maxSeconds = 10f)
    {
        for (int i = 0; i < maxSeconds * 30 && !done(); ++i)
        {
            StandIn.frame();
        }
        return done();
    }

    /// <summary>
    /// A field of the object or of its base classes, read as a prefab's wiring would be.
    /// </summary>
    private static FieldInfo field(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        throw new MissingFieldException(o.GetType().Name, name);
    }

    public static T get<T>(object o, string name) { return (T)field(o, name).GetValue(o); }
    public static void set(object o, string name, object value) { field(o, name).SetValue(o, value); }
    public static string text(object o, string name) { return get<Text>(o, name).text; }

    public static List<T> items<T>(UILayoutGroup group) where T : UILayoutGroupItem
    {
        var list = new List<T>();
        var e = group.getEnumerator();
        while (e.MoveNext()) list.Add((T)e.Current);
        return list;
    }

    private static readonly int[] TabDescIds = { (int)eString.Gold, (int)eString.Boat, 1501 };

    /// <summary>
    /// The shop prefab as it is laid out: the ad and in-app row prefabs of the special list, and
    /// one shop tab item per eShopTab over its panel (boats and crew share the decoration panel).
    /// </summary>
    public static void buildShopPrefab()
    {
        var shop = Resources.Load<GameObject>("UI/Window/UIShopWindow/UIShopWindow").GetComponent<UIShopWindow>();
        var special = get<UIShopLayoutGroup>(shop, "m_uiShopLayoutGroup");
        var rows = get<List<GameObject>>(special, "m_itemPrefabs");
        rows[0].AddComponent<UIShopAdsLayoutGroupItem>();
        rows[1].AddComponent<UIShopInAppLayoutGroupItem>();
        var decoration = new GameObject("Decoration");
        decoration.transform.SetParent(shop.transform, false);
        get<UIBoatLayoutGroup>(shop, "m_uiBoatLayoutGroup").transform.SetParent(decoration.transform, false);
        get<UICrewLayoutGroup>(shop, "m_uiCrewLayoutGroup").transform.SetParent(decoration.transform, false);
        var panels = new[] { special.gameObject, decoration, get<UILayoutGroup>(shop, "m_uiOptionItemLayoutGroup").gameObject };
        var tab = get<UIWindowTab>(shop, "m_uiWindowTab");
        for (int i = 0; i < panels.Length; ++i)
        {
            var item = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UIShopWindowTabItem"), tab.transform).GetComponent<UIShopWindowTabItem>();
            set(item, "m_objTabWindow", panels[i]);
            set(item, "m_tabDescStringId", TabDescIds[i]);
            set(item, "m_eShopTab", (eShopTab)i);
        }
    }
}
