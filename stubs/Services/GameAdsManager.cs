// Stand-in for the rewarded/interstitial ad service: no ad network runs headless, so every ad
// asked for is reported as watched at once, but the catch's interstitial is skipped for a no-ads
// player (the rewarded ads' callers check isNoAds themselves).
using System;
using NLib;
using Console = NLib.Console;

public class GameAdsManager : MonoSingleton<GameAdsManager>
{
    public void showAds(eAdsSystem adsSystem, Action<bool> onResult)
    {
        bool isShowed = adsSystem != eAdsSystem.FishingSuccess || false == User.instance.userInfo.isNoAds;
        Console.trace("Ads stand-in: " + adsSystem + (isShowed ? " watched" : " skipped (no-ads)"));

        if (onResult != null)
        {
            onResult(isShowed);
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
