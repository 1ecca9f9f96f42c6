using System;

/// <summary>
/// price and desc are shown; yesCallback is the gold button and adsCallback the ad button. A
/// callback left null hides its button. Each gets the window, to close it when the buy is done.
/// </summary>
public class UIBuyWindowCreateData : UIGameWindowCreateData
{
    public int price;
    public string desc;
    public Action<UIBuyWindow> yesCallback;
    public Action<UIBuyWindow> adsCallback;
}
