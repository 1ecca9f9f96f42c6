using UnityEngine;

/// <summary>
/// A tab of the shop window. Its marker follows the HUD shop marker's rule for its tab: the
/// decoration tab when a boat or crew can be acquired, the option tab when an option item can;
/// the special tab has no such rule and stays unmarked.
/// </summary>
public class UIShopWindowTabItem : UIWindowTabItem
{
    [SerializeField]
    private eShopTab m_eShopTab;

    public override void refreshMarker()
    {
        if (m_eShopTab == eShopTab.Decoration)
        {
            setActiveMarker(User.instance.userBoat.canAcquires() || User.instance.userCrew.canAcquires());
        }
        else if (m_eShopTab == eShopTab.OptionItem)
        {
            setActiveMarker(User.instance.userOptionItem.canAcquires());
        }
        else
        {
            setActiveMarker(false);
        }
    }
}
