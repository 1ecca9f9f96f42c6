/*
 * A shop row whose reward is earned by watching an ad, with an optional cooldown shown as a
 * countdown. The cooldown is a Shop schedule in GameSchedulerManager keyed by the row's
 * adsSystemId. onClick creates it after a rewarded gold ad, Update reads its remaining time each
 * frame while m_canUpdate is set, and OnEnable decides whether counting is needed at all. Rows
 * whose AdsSystem intervalTime is zero or less have no cooldown and show the Get label.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIShopAdsLayoutGroupItem : UIShopLayoutGroupItem
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Inspector Variables

	[SerializeField] private Text m_textRemainTime;

	#endregion Inspector Variables

	#region Member Variables

	/// <summary>
	/// Gates the per-frame scheduler lookup in Update. It is set by OnEnable for rows with a
	/// positive interval and again after onClick starts a cooldown, and it is cleared once no
	/// schedule is found.
	/// </summary>
	private bool m_canUpdate;

	#endregion Member Variables

	#region Unity

	private void Awake()
	{
		NLib.Console.assert(m_textRemainTime != null);
	}

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);
	}

	private void OnEnable()
	{
		// OnEnable can run before initialize has set m_shopRow; in that case nothing is decided
		// and m_canUpdate keeps its current value.
		if (m_shopRow != null)
		{
			AdsSystemRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, m_shopRow.adsSystemId);
			if (row.intervalTime <= 0)
			{
				m_canUpdate = false;
				m_textRemainTime.text = StringHelper.get(eString.Get);
			}
			else
			{
				// With a positive interval, Update takes over the label and shows either the
				// countdown or Get.
				m_canUpdate = true;
			}
		}
	}

	private void Update()
	{
		if (!m_canUpdate)
		{
			return;
		}

		// A null result means no Shop schedule exists for this id, so the label switches to Get
		// and polling stops until another cooldown sets m_canUpdate.
		ScheduleWork scheduleWork = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, m_shopRow.adsSystemId);
		if (scheduleWork != null)
		{
			m_textRemainTime.text = TimeHelper.timeSpan_MMSS(scheduleWork.RemainingTime);
		}
		else
		{
			m_canUpdate = false;
			m_textRemainTime.text = StringHelper.get(eString.Get);
		}
	}

	public override void onClick()
	{
		AdsSystemRow adsSystemRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<AdsSystemRow>(eTable.AdsSystem, m_shopRow.adsSystemId);
		// Rows without an interval show the ad on every click and never create a schedule.
		if (adsSystemRow.intervalTime <= 0)
		{
			NLib.MonoSingleton<GameAdsManager>.instance.showAds((eAdsSystem)m_shopRow.adsSystemId, new System.Action<bool>((bool isShowed) =>
			{
				if (isShowed)
				{
					RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
					if(rewardRow.rewardType == eRewardType.Gold)
					{
						// The amount is drawn from minCount to maxCount with SystemRandom.range,
						// with no equal-bounds branch as in the cooldown path.
						int gold = NLib.SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);
						NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(gold);
						NLib.MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), gold);
					}

					if (m_shopRow.adsSystemId == (int)eAdsSystem.ShopFreeGold)
					{
						FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardShopFreeGold");
					}
				}
			}));
		}
		else
		{
			ScheduleWork scheduleWork = NLib.MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.Shop, m_shopRow.adsSystemId);
			// While a cooldown schedule exists the click does nothing; the ad plays only when no
			// schedule is found.
			if (scheduleWork == null)
			{
				NLib.MonoSingleton<GameAdsManager>.instance.showAds((eAdsSystem)m_shopRow.adsSystemId, new System.Action<bool>((bool isShowed) =>
				{
					if (isShowed)
					{
						RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
						if(rewardRow.rewardType == eRewardType.Gold)
						{
							int gold = 0;
							// Equal bounds pay a fixed amount, so 100 to 100 pays 100; otherwise a
							// random amount from the range is paid.
							if(rewardRow.minCount == rewardRow.maxCount)
							{
								gold = rewardRow.maxCount;
								NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(gold);
							}
							else
							{
								gold = NLib.SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);
								NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(gold);
							}

							float intervalTime = adsSystemRow.intervalTime;
							// Starts the cooldown at DateTime.Now for intervalTime seconds, so 300
							// gives a five-minute countdown. The completion callback is empty, so
							// the label changes only through Update. This happens only for Gold
							// rewards.
							NLib.MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eSchedulerType.Shop, m_shopRow.adsSystemId, System.DateTime.Now, System.TimeSpan.FromSeconds(intervalTime), (int result) =>
							{
							}, false);
							// Saved right after creation, so the new cooldown is part of the
							// stored shop schedules.
							NLib.MonoSingleton<GameSchedulerManager>.instance.saveShopScheduler();

							// Turns Update back on so the new countdown is shown at once.
							m_canUpdate = true;
							NLib.MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), gold);

							if (m_shopRow.adsSystemId == (int)eAdsSystem.ShopFreeGold)
							{
								FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardShopFreeGold");
							}
						}
					}
				}));
			}
		}
	}

	#endregion Public
}
