/*
 * Shows the daily reserve reward and lets the user either collect it or reserve the next one. The
 * window type picks the title, the visible texts and buttons, and which row's reward is shown: the
 * current row for both acquire types, or the row named by nextId for Reserve. Collecting credits
 * gold; after the close, a gold toast opens this window again in Reserve mode. Reserving calls the
 * user data's reserve and ends with a completion toast.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIDailyReserveWindowCreateData : UIGameWindowCreateData
{
    public UIDailyReserveWindow.eReserveType reserveType;
}

public class UIDailyReserveWindow : UIGameWindow
{
    /// <summary>
    /// AcquireFirst and Acquire differ only in whether the reserve reward text is shown.
    /// </summary>
    public enum eReserveType
    {
        AcquireFirst,   // 보상받음 (예약알림)
        Acquire,        // 보상받음
        Reserve,        // 예약
    }

    [SerializeField]
    private Text    m_textTitle;
    [SerializeField]
    private Text    m_textDesc;
    [SerializeField]
    private Text    m_textRewardCount;
    [SerializeField]
    private Text    m_textRewardReserve;
    [SerializeField]
    private Image   m_imgItemIcon;
    [SerializeField]
    private Button  m_btnAqcuire;
    [SerializeField]
    private Button  m_btnReserve;

    private void Awake()
    {
        Console.assert(m_textTitle != null);
        Console.assert(m_textDesc != null);
        Console.assert(m_textRewardCount != null);
        Console.assert(m_textRewardReserve != null);
        Console.assert(m_imgItemIcon != null);
        Console.assert(m_btnAqcuire != null);
        Console.assert(m_btnReserve != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var data = createData as UIDailyReserveWindowCreateData;
        initializeByType(data.reserveType);
    }

    private void initializeByType(eReserveType type)
    {
        var table = NonMonoSingleton<GameTableManager>.instance.getTable<DailyReserveTable>(eTable.DailyReserve);
        // The user's curTableId picks the starting row for all three types.
        var row = table.getRow<DailyReserveRow>(NonMonoSingleton<User>.instance.userDailyReserve.curTableId);

        if (type == eReserveType.AcquireFirst)
        {
            m_textTitle.text = StringHelper.get(eString.DailyReserveNotifyTitle);
            m_textDesc.gameObject.SetActive(false);
            m_textRewardReserve.gameObject.SetActive(true);
            m_btnAqcuire.gameObject.SetActive(true);
            m_btnReserve.gameObject.SetActive(false);

            var rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);
            m_imgItemIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);
            // The count text is set only for gold rewards; other types leave it unchanged.
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.text = ExtensionHelper.intComma(rewardRow.maxCount);
            }
        }
        else if (type == eReserveType.Acquire)
        {
            m_textTitle.text = StringHelper.get(eString.DailyReserveNotifyTitle);
            m_textDesc.gameObject.SetActive(false);
            m_textRewardReserve.gameObject.SetActive(false);
            m_btnAqcuire.gameObject.SetActive(true);
            m_btnReserve.gameObject.SetActive(false);

            var rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);
            m_imgItemIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.text = ExtensionHelper.intComma(rewardRow.maxCount);
            }
        }
        else if (type == eReserveType.Reserve)
        {
            m_textTitle.text = StringHelper.get(eString.GiftReserveTitle);
            m_textDesc.gameObject.SetActive(true);
            m_textRewardReserve.gameObject.SetActive(false);
            m_btnAqcuire.gameObject.SetActive(false);
            m_btnReserve.gameObject.SetActive(true);

            // Reserve shows the reward of the row that nextId names, not the current one.
            var reserveRow = table.getRow<DailyReserveRow>(row.nextId);
            var rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, reserveRow.rewardId);
            m_imgItemIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                m_textRewardCount.text = ExtensionHelper.intComma(rewardRow.maxCount);
            }
        }
    }

    // 보상받기.
    public void onAcquire()
    {
        // Disabling the button first keeps a second tap from crediting the reward again before the
        // window closes.
        m_btnAqcuire.interactable = false;

        NonMonoSingleton<User>.instance.userDailyReserve.reserveEndTime = string.Empty;
        NonMonoSingleton<User>.instance.userDailyReserve.isGetReward = true;

        DailyReserveRow row = NonMonoSingleton<GameTableManager>.instance.getRow<DailyReserveRow>(
            eTable.DailyReserve, NonMonoSingleton<User>.instance.userDailyReserve.curTableId);

        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);

        if (rewardRow.rewardType == eRewardType.Gold)
        {
            // The gold credited is the reward row's maxCount, the same number shown in the count
            // text.
            NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardRow.maxCount);
        }

        // The close callback shows the gold toast, and that toast leads to the Reserve window.
        onClose(onCloseCallbackByAcquire);
    }

    // 예약하기
    public void onReserve()
    {
        // isGetReward is cleared here, the opposite of what onAcquire sets.
        NonMonoSingleton<User>.instance.userDailyReserve.isGetReward = false;
        NonMonoSingleton<User>.instance.userDailyReserve.reserve();

        onClose(onCloseCallbackByReserve);
    }

    // 보상받기 종료
    private void onCloseCallbackByAcquire()
    {
        DailyReserveRow row = NonMonoSingleton<GameTableManager>.instance.getRow<DailyReserveRow>(
            eTable.DailyReserve, NonMonoSingleton<User>.instance.userDailyReserve.curTableId);

        RewardRow rewardRow = NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);

        // The rows are read again at close time, so they reflect curTableId as it stands then.
        MonoSingleton<GameUIManager>.instance.openGoldToastWindow(
            StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), rewardRow.maxCount,
            () => MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(eReserveType.Reserve));
    }

    // 예약하기 종료
    private void onCloseCallbackByReserve()
    {
        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.ReserveComplete));
    }
}
