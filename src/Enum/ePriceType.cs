public enum ePriceType
{
    None = 0,
    Gold = 1,
    Ads = 2,
    InApp = 3,
}
