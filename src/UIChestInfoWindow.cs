/*
 * Shows a stored chest's reward, icon and name, and grants the reward when it is taken. initialize
 * copies the chest's uid and table id from the creation data and calls refresh. refresh reads the
 * chest and reward rows and shows either a plain get button or an ad button. Taking the reward,
 * directly or after a successful ad, credits gold or option items, removes the chest from the
 * user's chests and closes the window.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIChestInfoWindowCreateData : UIGameWindowCreateData
{
    /// <summary>
    /// Key passed to userChest to find the stored chest, which holds the reward count and item id.
    /// </summary>
    public int uid;
    /// <summary>
    /// Row id in the Chest table, which supplies the sprites, name id, chest type and reward row.
    /// </summary>
    public int tableId;
}

public class UIChestInfoWindow : UIGameWindow
{
    [SerializeField]
    private Button m_btnAdsGet;
    [SerializeField]
    private Button m_btnGet;

    [SerializeField]
    private Image m_itemIcon;
    [SerializeField]
    private Text m_textPieces;
    [SerializeField]
    private Text m_textName;

    [SerializeField]
    private Image m_imgChestIcon;

    private int m_uid;
    private int m_tableId;

    private void Awake()
    {
        Console.assert(m_textPieces != null);
        Console.assert(m_textName != null);

        Console.assert(m_btnAdsGet != null);
        Console.assert(m_btnGet != null);

        Console.assert(m_itemIcon != null);

        Console.assert(m_imgChestIcon != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var data = createData as UIChestInfoWindowCreateData;
        m_uid = data.uid;
        m_tableId = data.tableId;

        refresh();
    }

    public override void refresh()
    {
        base.refresh();

        // 처음 활성화시 모두 초기화
        m_btnAdsGet.gameObject.SetActive(false);
        // Both buttons start hidden, so a chest type other than Normal or Ads shows no button at
        // all.
        m_btnGet.gameObject.SetActive(false);

        var chestRow = NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>(eTable.Chest, m_tableId);
        var rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, chestRow.rewardId);

        var chest = NonMonoSingleton<User>.instance.userChest.getChest(m_uid);

        m_imgChestIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(chestRow.openSpriteName);
        m_itemIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);

        if (chestRow.chestType == eChestType.Normal)
        {
            refreshByRewardType(rewardRow.rewardType);

            m_btnGet.gameObject.SetActive(true);
        }
        else if (chestRow.chestType == eChestType.Ads)
        {
            refreshByRewardType(rewardRow.rewardType);

            // With ads removed, an Ads chest is taken with the plain button instead.
            if (!NonMonoSingleton<User>.instance.userInfo.isNoAds)
            {
                m_btnAdsGet.gameObject.SetActive(true);
            }
            else
            {
                m_btnGet.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Gold rewards show the chest's name and a comma-grouped count, with the icon at native size.
    /// Option items show the item's name and an xN count. Any other reward type leaves both texts
    /// as they were.
    /// </summary>
    private void refreshByRewardType(eRewardType rewardType)
    {
        ChestRow chestRow = NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>(eTable.Chest, m_tableId);
        UserChest.Chest chest = NonMonoSingleton<User>.instance.userChest.getChest(m_uid);

        // 보상 타입
        if (rewardType == eRewardType.Gold)
        {
            m_textName.text = StringHelper.get(chestRow.nameId);
            m_textPieces.text = ExtensionHelper.intComma(chest.rewardCount);
            m_itemIcon.SetNativeSize();
        }
        else if (rewardType == eRewardType.OptionItem)
        {
            var row = NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, chest.itemId);
            m_textName.text = StringHelper.get(row.nameId);
            m_textPieces.text = string.Format("x{0}", chest.rewardCount);
        }
    }

    // 광고 보기
    public void onGetAds()
    {
        MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.OpenGoldChest,
        (result) =>
        {
            if(result)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardChestOpen");
                getReward();
            }
        });
    }

    public void onGet()
    {
        getReward();
    }

    // 보상받기. 
    private void getReward()
    {
        var chestRow = NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>(eTable.Chest, m_tableId);
        var chest = NonMonoSingleton<User>.instance.userChest.getChest(m_uid);
        // If the chest is already gone, nothing is granted and the window stays open.
        if (chest != null)
        {
            RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, chestRow.rewardId);
            
            // 보상 타입
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                int gold = chest.rewardCount;
                NonMonoSingleton<User>.instance.userCurrency.increaseGold(gold);
                // Only gold rewards open a toast here; option items are handed to userOptionItem
                // without one.
                MonoSingleton<GameUIManager>.instance.openGoldToastWindow(
                    StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), gold);
            }
            else if (rewardRow.rewardType == eRewardType.OptionItem)
            {
                NonMonoSingleton<User>.instance.userOptionItem.acquire(chest.itemId, chest.rewardCount);
            }

            // The chest is removed only after its reward has been granted.
            onDelete();
        }
    }

    // 보상받은 상자 삭제.
    public void onDelete()
    {
        // Because this method is public, it can also be called on its own, which discards the
        // chest without granting any reward.
        NonMonoSingleton<User>.instance.userChest.removeChest(m_uid);

        onClose();
    }

    protected override void open()
    {
        base.open();
    }

    public override void onClose()
    {
        base.onClose();
    }
}
