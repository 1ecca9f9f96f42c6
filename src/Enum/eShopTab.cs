/// <summary>
/// Shop window tabs; the value is UIShopWindowCreateData.tabId.
/// </summary>
public enum eShopTab
{
    Special = 0,
    Decoration = 1,
    OptionItem = 2,
}
