using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game headless on a save folder (the first argument, or a new temporary folder),
/// runs frames until the play scene is up, and prints the scenes it went through and the screen.
/// </summary>
public static class Program
{
    private const int FramesPerSecond = 30;
    private const int MaxSecondsToPlay = 20;

    public static int Main(string[] args)
    {
        StandIn.reset();
        Screen.width = 1920;
        Screen.height = 1080;

        string saveFolder = args.Length > 0
            ? args[0]
            : Path.Combine(Path.GetTempPath(), "fishing-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        bool saveFound = UserDataSerializer.exists();

        new GameObject("GameMain").AddComponent<GameMain>();

        List<string> scenes = new List<string>();
        for (int frame = 0; frame < MaxSecondsToPlay * FramesPerSecond; ++frame)
        {
            StandIn.frame();
            GameScene scene = GameSceneManager.instance.currentScene;
            string name = scene != null ? scene.sceneType.ToString() : null;
            if (name != null && (scenes.Count == 0 || scenes[scenes.Count - 1] != name))
            {
                scenes.Add(name);
            }
            if (scene is PlayScene)
            {
                break;
            }
        }
        StandIn.frames(FramesPerSecond);

        Console.WriteLine("save folder: " + saveFolder);
        Console.WriteLine("save: " + (saveFound ? "found" : "none, a new player"));
        Console.WriteLine("scene: " + string.Join(" -> ", scenes));
        Console.WriteLine("screen:");
        foreach (string line in StandIn.screen())
        {
            Console.WriteLine("  " + line);
        }
        return GameSceneManager.instance.currentScene is PlayScene ? 0 : 1;
    }
}
