// Stand-in for the platform's achievement service: it logs what would be reported.
using NLib;

public class GameSocialManager : MonoSingleton<GameSocialManager>
{
    public void setAchievementCaughtFishCount()
    {
        Console.trace("Social stand-in: caught fish count " + User.instance.userInfo.caughtFishCount);
    }
}
