using NLib;

/// <summary>
/// Settings of the app itself, apart from the player's save.
/// </summary>
public class GameSettings : NonMonoSingleton<GameSettings>
{
    public class App
    {
        public eLanguage language = eLanguage.En;
    }

    public App app = new App();
}
