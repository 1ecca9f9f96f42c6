/// <summary>
/// Price kinds numbered from 1: Gold 1, Ads 2, InApp 3.
/// </summary>
public enum ePriceType
{
    Gold = 1,
    Ads = 2,
    InApp = 3,
}
