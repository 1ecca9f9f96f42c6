using NLib;
using UnityEngine;

/// <summary>
/// The shop, one tab per eShopTab: the special list, the boats and crew, and the option items.
/// Rows are redrawn when a buy or an equip changes the user's boats, crew or option items.
/// </summary>
public class UIShopWindow : UIGameWindow
{
    /// <summary>
    /// Its tab items are in eShopTab order.
    /// </summary>
    [SerializeField]
    private UIWindowTab m_uiWindowTab;
    [SerializeField]
    private UIShopLayoutGroup m_uiShopLayoutGroup;
    [SerializeField]
    private UIBoatLayoutGroup m_uiBoatLayoutGroup;
    [SerializeField]
    private UICrewLayoutGroup m_uiCrewLayoutGroup;
    [SerializeField]
    private UILayoutGroup m_uiOptionItemLayoutGroup;

    private void Awake()
    {
        Console.assert(m_uiWindowTab != null);
        Console.assert(m_uiShopLayoutGroup != null);
        Console.assert(m_uiBoatLayoutGroup != null);
        Console.assert(m_uiCrewLayoutGroup != null);
        Console.assert(m_uiOptionItemLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIShopWindowCreateData shopCreateData = createData as UIShopWindowCreateData;

        m_uiShopLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiBoatLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiCrewLayoutGroup.initialize(new UILayoutGroupCreateData());

        m_uiOptionItemLayoutGroup.initialize(new UILayoutGroupCreateData());
        var enumerator = NonMonoSingleton<GameTableManager>.instance.getTable<OptionItemTable>(eTable.OptionItem).getEnumerator();
        while (enumerator.MoveNext())
        {
            UIOptionItemLayoutGroupItemCreateData itemCreateData = new UIOptionItemLayoutGroupItemCreateData();
            itemCreateData.tableId = enumerator.Current.Key;
            m_uiOptionItemLayoutGroup.addItem<UIOptionItemLayoutGroupItem>(itemCreateData);
        }

        setTab((eShopTab)shopCreateData.tabId);
    }

    /// <summary>
    /// Selects the tab through the window tab, which fades the other tab's list out; the tab
    /// already selected stays as it is.
    /// </summary>
    public void setTab(eShopTab tab)
    {
        m_uiWindowTab.select((int)tab);
    }

    /// <summary>
    /// A buy or an equip (MsgUIRefreshCanAcquiresMarker) redraws the rows.
    /// </summary>
    public override void refresh()
    {
        base.refresh();
        m_uiBoatLayoutGroup.refresh();
        m_uiCrewLayoutGroup.refresh();
        m_uiOptionItemLayoutGroup.refresh();
        m_uiWindowTab.refreshMarker();
    }
}
