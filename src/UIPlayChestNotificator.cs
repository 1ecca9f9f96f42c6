/*
 * Lists one notification item for each chest the user holds. initialize fills the layout group
 * from the user's chests, addItem builds an item from the chest table row, and removeItem drops
 * the item whose uid matches. interactable toggles every item's button and dims the whole group to
 * 0.3 alpha when it is disabled, fading over 0.2 seconds if asked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NLib;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using Console = NLib.Console;

/// <summary>
/// 바닷속 상자 UI 알림
/// </summary>
public class UIPlayChestNotificator : UILayoutGroup
{
    [SerializeField] private CanvasGroup m_canvasGroup;
    
    void Awake()
    {
        Console.assert(m_canvasGroup != null);
    }
    
    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);

        var enumerator = User.instance.userChest.getEnumerator();
        while (enumerator.MoveNext())
        {
            addItem(enumerator.Current.Value);
        }
    }

    /// <summary>
    /// Adds the item of one held chest (at scene start, or when a chest comes up in play).
    /// </summary>
    public UIPlayChestNotificatorItem addItem(UserChest.Chest chest)
    {
        // The chest row's notificator prefab index picks which item prefab the layout group
        // creates. The uid and table id are passed on so the item can look up the chest's state
        // later.
        var row = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, chest.tableId);
        var itemCreateData = new UIPlayChestNotificatorItemCreateData();
        itemCreateData.uid = chest.uid;
        itemCreateData.tableId = chest.tableId;
        itemCreateData.itemPrefabIndex = row.notificatorPrefabIndex;
        return addItem<UIPlayChestNotificatorItem>(itemCreateData);
    }

    public void removeItem(int uid)
    {
        var enumerator = getEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current as UIPlayChestNotificatorItem;
            // Only the first item with a matching uid is removed; an unknown uid leaves the list
            // unchanged.
            if (item.uid == uid)
            {
                removeItem(item);
                break;
            }
        }
    }

    /// <summary>
    /// The buttons switch at once; only the group's alpha is faded.
    /// </summary>
    public void interactable(bool active, bool isFade)
    {
        var enumerator = getEnumerator();
        while (enumerator.MoveNext())
        {
            var item = enumerator.Current as UIPlayChestNotificatorItem;
            item.interactable = active;
        }

        if (active == true && isFade == true)
        {
            TweenHelper.fadeCanvasGroup(m_canvasGroup, 0.3f, 1, 0.2f);
        }
        else if (active == false && isFade == true)
        {
            TweenHelper.fadeCanvasGroup(m_canvasGroup, 1, 0.3f, 0.2f);
        }
        else
        {
            m_canvasGroup.alpha = active ? 1 : 0.3f;
        }
    }
}
