/// <summary>
/// tabId is the (int) of the eShopTab the shop opens on.
/// </summary>
public class UIShopWindowCreateData : UIGameWindowCreateData
{
    public int tabId;
}
