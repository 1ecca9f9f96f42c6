using NLib;
using UnityEngine;

/// <summary>
/// The start object, kept across scenes: creates the managers, loads the tables, the settings and
/// the save (a new player gets a fresh profile, saved at once), restores the shop cooldowns and
/// loads the first scene.
/// </summary>
public class GameMain : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        // Touching each instance creates the manager, kept across scenes.
        Console.assert(MonoSingleton<GameSceneManager>.instance != null);
        Console.assert(MonoSingleton<GameMsgManager>.instance != null);
        Console.assert(MonoSingleton<GameUIManager>.instance != null);
        Console.assert(MonoSingleton<GameSchedulerManager>.instance != null);
        Console.assert(MonoSingleton<ResourceManager>.instance != null);
        Console.assert(MonoSingleton<TextCounterManager>.instance != null);
        Console.assert(MonoSingleton<SoundManager>.instance != null);
        Console.assert(MonoSingleton<GameAdsManager>.instance != null);
        Console.assert(MonoSingleton<InAppManager>.instance != null);
        Console.assert(MonoSingleton<GameSocialManager>.instance != null);

        NonMonoSingleton<GameTableManager>.instance.load();
        Console.trace("Language : " + GameSettings.instance.app.language);

        // A tutorial left from an earlier start in this process is dropped.
        NonMonoSingleton<TutorialManager>.instance.Dispose();

        if (UserDataSerializer.exists())
        {
            NonMonoSingleton<User>.instance.deserialize(new UserDataSerializer().load());
        }
        else
        {
            NonMonoSingleton<User>.instance.initialize();
            NonMonoSingleton<User>.instance.saveAll();
        }

        MonoSingleton<GameSchedulerManager>.instance.restoreShopScheduler();
    }

    private void Start()
    {
        MonoSingleton<GameSceneManager>.instance.loadScene(eScene.Logo);
    }
}
