/*
 * initialize keeps the yes callback, fills the name and price from the fish row for the given
 * table id, and shows that fish as an icon that cannot be clicked. onYes waits until the window is
 * not tweening, runs the callback at most once, and then closes the window.
 */
using System;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

/// <summary>
/// Asks to sell one fish, showing it, its name and its price.
/// </summary>
public class UISellWindow : UIGameWindow
{
    [SerializeField]
    private UIFishLayoutGroupItem m_fishLayoutGroupItem;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private Text m_textPrice;

    private Action m_yesCallback;

    private void Awake()
    {
        Console.assert(m_fishLayoutGroupItem != null);
        Console.assert(m_textName != null);
        Console.assert(m_textPrice != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UISellWindowCreateData sellCreateData = createData as UISellWindowCreateData;
        // May be null; in that case onYes only closes the window.
        m_yesCallback = sellCreateData.yesCallback;

        FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, sellCreateData.tableId);
        m_textName.text = StringHelper.get(fishRow.nameId);
        m_textPrice.text = fishRow.price.intComma();

        UIFishLayoutGroupItemCreateData itemCreateData = new UIFishLayoutGroupItemCreateData();
        itemCreateData.tableId = sellCreateData.tableId;
        itemCreateData.forceActiveIcon = true;
        m_fishLayoutGroupItem.initialize(itemCreateData);
        m_fishLayoutGroupItem.canClick = false;
    }

    /// <summary>
    /// Sells, then closes; the window is not closed while it is still fading in.
    /// </summary>
    public void onYes()
    {
        if (m_isWindowTwenning)
        {
            return;
        }

        // Cleared before the call, so a second onYes, even one the callback itself triggers, finds
        // null and cannot sell again.
        Action yesCallback = m_yesCallback;
        m_yesCallback = null;

        if (yesCallback != null)
        {
            yesCallback();
        }

        onClose();
    }
}
