/*
 * One chest entry in the notificator: it stores the chest's uid and table id from its create data
 * and shows a closed or open icon according to the user's chest state. On click it either runs the
 * open-chest window first or goes straight to the chest info window. Once the chest is open, a
 * gold reward sets the open icon to the reward's sprite. runGainEvent hides the item, waits a
 * frame, then launches a gain animation from a given position to the closed icon and shows the
 * item again when it finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using NLib;
using Console = NLib.Console;


/// <summary>
/// 한 아이템 프리팹 
/// </summary>
public class UIPlayChestNotificatorItem : UILayoutGroupItem
{
    [SerializeField] Image m_closeIcon;
    [SerializeField] Image m_openIcon;
    [SerializeField] CanvasGroup m_canvsGroup;
    [SerializeField] Button m_button;

    private int m_uid = 0;
    private int m_tableId = 0;

    public int uid => m_uid;
    public int tableId => m_tableId;
    public bool interactable { get => m_button.interactable; set => m_button.interactable = value; }

    void Awake()
    {
        Console.assert(m_closeIcon != null);
        Console.assert(m_openIcon != null);
        Console.assert(m_canvsGroup != null);
        Console.assert(m_button != null);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        // Callers must pass a UIPlayChestNotificatorItemCreateData; with any other type the
        // as-cast yields null and reading uid throws.
        var itemCreateData = createData as UIPlayChestNotificatorItemCreateData;
        m_uid = itemCreateData.uid;
        m_tableId = itemCreateData.tableId;

        refresh();
    }

    public override void refresh()
    {
        if (User.instance.userChest.isOpened(m_uid)) 
        {
            m_openIcon.gameObject.SetActive(true);
            m_closeIcon.gameObject.SetActive(false);

            var row = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, m_tableId);
            var rewardRow = GameTableManager.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);
            // Only a gold reward changes the open icon's sprite; for other reward types the icon
            // keeps the sprite it already had.
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_openIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);
            }
            else if(rewardRow.rewardType == eRewardType.OptionItem)
            {
                
            }


        }
        else
        {
            m_openIcon.gameObject.SetActive(false);
            m_closeIcon.gameObject.SetActive(true);
        }
    }

    public void runGainEvent(Vector3 pos)
    {
        // The coroutine starts only while the item is active in the hierarchy; otherwise the call
        // does nothing and the alpha is left alone.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(coGainEffect(pos));
        }
    }

    IEnumerator coGainEffect(Vector3 pos)
    {
        m_canvsGroup.alpha = 0;

        // The item is hidden first, and the gain event is created one frame later, aimed at the
        // closed icon's world position with a count of 1. Its completion callback shows the item
        // again.
        yield return null;

        UIChestGainEvent.create(pos,
            m_closeIcon.transform.position,
            tableId,
            1,
            () =>
            {
                m_canvsGroup.alpha = 1;
            });
    }

    public override void onClick()
    {
        var createData = new UIChestInfoWindowCreateData();
        createData.uid = m_uid;
        createData.tableId = m_tableId;
        
        // For an unopened chest, the chest is marked opened only in the open window's close
        // callback. After that the info window opens and refresh swaps the icons. The table id is
        // cast directly to an eChest value.
        if (User.instance.userChest.isOpened(m_uid) == false)
        {
            var openCreateData = new UIChestOpenWindowCreateData();
            openCreateData.chestType = (eChest)m_tableId;
            openCreateData.closeCallback = () =>
            {
                User.instance.userChest.setOpened(m_uid, true);
                MonoSingleton<GameUIManager>.instance.openChestInfoWindow(createData);
                refresh();
            };
            MonoSingleton<GameUIManager>.instance.openChestOpenWindow(openCreateData);
        }
        else
        {
            MonoSingleton<GameUIManager>.instance.openChestInfoWindow(createData);
        }
    }
}
