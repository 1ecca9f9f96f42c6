/*
 * A shop row sold as a store purchase. initialize shows the localized price from InAppManager for
 * the row's product, onClick starts the purchase, and the callback passed to purchase grants the
 * reward through acquire. acquire handles gold, no-ads, and packages that can bundle both. After
 * no-ads or a package it refreshes the parent list and, when the aquarium scene is current, its
 * safe UI.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIShopInAppLayoutGroupItem : UIShopLayoutGroupItem
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Inspector Variables

	[SerializeField] private Text m_textInAppPrice;

	#endregion Inspector Variables

	#region Unity

	private void Awake()
	{
		NLib.Console.assert(m_textInAppPrice != null);
	}

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);
		// Only rows with the InApp price type get a price label; for others m_textInAppPrice keeps
		// its prefab text.
		if(m_shopRow.priceType == ePriceType.InApp)
		{
			InAppRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<InAppRow>(eTable.InApp, m_shopRow.inAppId);
			string currencyCode = string.Empty;
			string price = string.Empty;
			NLib.MonoSingleton<InAppManager>.instance.getLocalizedInfo(row.productId, out currencyCode, out price);
			// The store's localized price string is shown as given.
			m_textInAppPrice.text = price;
		}
	}

	public override void onClick()
	{
		base.onClick();
		InAppRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<InAppRow>(eTable.InApp, m_shopRow.inAppId);
		// The reward is granted only inside the callback given to purchase, never directly in this
		// method.
		NLib.MonoSingleton<InAppManager>.instance.purchase(row.productId, () =>
		{
			acquire();
		});
	}

	#endregion Public

	#region Private

	private void acquire()
	{
		RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
		if(rewardRow.rewardType == eRewardType.Gold)
		{
			// Gold rewards pay exactly maxCount; minCount is not read on this path.
			NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(rewardRow.maxCount);
			NLib.MonoSingleton<GameUIManager>.instance.openGoldToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Gold)), rewardRow.maxCount);
		}
		else if (rewardRow.rewardType == eRewardType.NoAds)
		{
			NLib.MonoSingleton<GameAdsManager>.instance.noAds();
			NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.NoAds)));
			// The parent list is refreshed after the no-ads state changes, and the aquarium safe
			// UI is refreshed only when that scene is current.
			m_parent.refresh();
			AquariumScene aquariumScene;
			if(NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<AquariumScene>(eScene.Aquarium, out aquariumScene))
			{
				aquariumScene.getUI<UIAquariumScene>().uiAquariumTop.uiAquariumSafe.refresh();
			}
		}
		else if (rewardRow.rewardType == eRewardType.Package)
		{
			// Each package entry is looked up in the Reward table by rewardItemId. Only NoAds and
			// Gold entries have an effect, Gold entries add maxCount, and any other type is
			// skipped.
			RewardTable rewardTbl = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<RewardTable>(eTable.Reward);
			RewardPackageRow rewardPackageRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardRow.rewardPackageId);
			var itr = rewardPackageRow.getPackageEnumerator();
			while(itr.MoveNext())
			{
				RewardRow reward = rewardTbl.getRow<RewardRow>(itr.Current.rewardItemId);
				if(reward.rewardType == eRewardType.NoAds)
				{
					NLib.MonoSingleton<GameAdsManager>.instance.noAds();
				}
				else if(reward.rewardType == eRewardType.Gold)
				{
					NLib.NonMonoSingleton<User>.instance.userCurrency.increaseGold(reward.maxCount);
				}
			}

			
			// The same follow-up as in the NoAds case runs even when the package held only gold.
			m_parent.refresh();
			AquariumScene aquariumScene;
			if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<AquariumScene>(eScene.Aquarium, out aquariumScene))
			{
				aquariumScene.getUI<UIAquariumScene>().uiAquariumTop.uiAquariumSafe.refresh();
			}

			// This toast is given the package id rather than an amount.
			NLib.MonoSingleton<GameUIManager>.instance.openPackageToastWindow(rewardRow.rewardPackageId);
		}
	}

	#endregion Private
}
