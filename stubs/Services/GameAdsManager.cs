// Stand-in for the rewarded/interstitial ad service: no ad network runs headless, so every ad
// asked for is reported as watched at once.
using System;
using NLib;
using Console = NLib.Console;

public class GameAdsManager : MonoSingleton<GameAdsManager>
{
    public void showAds(eAdsSystem adsSystem, Action<bool> onResult)
    {
        Console.trace("Ads stand-in: " + adsSystem + " watched");

        if (onResult != null)
        {
            onResult(true);
        }
    }

    /// <summary>
    /// The no-ads purchase: the user's flag is set (its setter saves).
    /// </summary>
    public void noAds()
    {
        Console.trace("Ads stand-in: no-ads");

        User.instance.userInfo.isNoAds = true;
    }
}
