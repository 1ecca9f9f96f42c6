/// <summary>
/// Reward kinds numbered from 1: Gold, OptionItem, NoAds, Package.
/// </summary>
public enum eRewardType
{
    Gold = 1,
    OptionItem = 2,
    NoAds = 3,
    Package = 4,
}
