/*
 * Fills a fish detail window from the fish table. It shows the price, the localized name and
 * description, one mini-map entry per habitat map id, and a fish item built from the same table
 * id. All of it happens in initialize, after the base window setup has run.
 */
using NLib;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIFishInfoWindow : UIGameWindow
{
    [SerializeField]
    private UIFishLayoutGroupItem m_fishLayoutGroupItem;
    [SerializeField]
    private UILayoutGroup m_mapMiniLayoutGroup;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textDesc;
    [SerializeField]
    private Text m_textPrice;
    private int m_tableId;

    private void Awake()
    {
        Console.assert(m_fishLayoutGroupItem != null);
        Console.assert(m_mapMiniLayoutGroup != null);
        Console.assert(m_textName != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_textPrice != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // createData must be a UIFishInfoWindowCreateData. For any other type, `as` yields null.
        UIFishInfoWindowCreateData windowCreateData = createData as UIFishInfoWindowCreateData;
        m_tableId = windowCreateData.tableId;

        FishRow row
            = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_tableId);

        m_textPrice.text = row.price.intComma();
        m_textName.text = StringHelper.get(row.nameId);
        m_textDesc.text = StringHelper.get(row.descId);

        // The mini-map group is initialized before any item is added. Each habitat map id then
        // becomes one item, so a fish with no habitat maps leaves the group empty.
        m_mapMiniLayoutGroup.initialize(new UILayoutGroupCreateData());

        List<int>.Enumerator habitatMapIds = row.getHabitatMapIdsEnumerator();
        while (habitatMapIds.MoveNext())
        {
            UIMapMiniLayoutGroupItemCreateData itemCreateData
                = new UIMapMiniLayoutGroupItemCreateData();
            itemCreateData.mapTableId = habitatMapIds.Current;

            m_mapMiniLayoutGroup.addItem<UIMapMiniLayoutGroupItem>(itemCreateData);
        }

        // The fish item gets the same table id as the window, so it shows the same fish row.
        UIFishLayoutGroupItemCreateData fishItemCreateData = new UIFishLayoutGroupItemCreateData();
        fishItemCreateData.tableId = windowCreateData.tableId;

        m_fishLayoutGroupItem.initialize(fishItemCreateData);
    }
}
