using System;
using System.Collections.Generic;
using System.IO;
using NLib;
using UnityEngine;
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
    /// A player who has seen the cartoon and done the intro tutorials, restarted on that save and
    /// run until the first map's flight has closed: the HUD is up and fishing is idle.
    /// </summary>
    public static PlayScene startPlayer()
    {
        startNew();
        User.instance.userInfo.isShowCartoon = true;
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
}
