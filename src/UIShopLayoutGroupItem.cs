/*
 * Base shop row that loads its ShopRow by table id and shows a title, an icon and a description
 * filled from the linked Reward row. It hides itself when the user's no-ads state makes the row
 * pointless. The ads and in-app rows derive from it and use m_shopRow and the protected button and
 * description fields. initialize must run before refresh, because refresh reads m_shopRow.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIShopLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
	/// <summary>
	/// Id of the row in the Shop table.
	/// </summary>
	public int tableId;
}

public class UIShopLayoutGroupItem : UILayoutGroupItem
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Inspector Variables

	[SerializeField] protected Button m_button;
	[SerializeField] private Text m_textTitle;
	[SerializeField] protected Text m_textDesc;
	[SerializeField] private Image m_imgIcon;

	#endregion Inspector Variables

	#region Member Variables

	/// <summary>
	/// Set in initialize and null before it, which is why the ads row checks it in OnEnable.
	/// </summary>
	protected ShopRow m_shopRow;

	#endregion Member Variables

	#region Unity

	private void Awake()
	{
		NLib.Console.assert(m_textTitle != null);
		NLib.Console.assert(m_textDesc != null);
		NLib.Console.assert(m_imgIcon != null);
		NLib.Console.assert(m_button != null);
	}

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);

		UIShopLayoutGroupItemCreateData data = createData as UIShopLayoutGroupItemCreateData;

		m_shopRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<ShopRow>(eTable.Shop, data.tableId);
		m_textTitle.text = StringHelper.get(m_shopRow.titleId);

		RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
		m_imgIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(rewardRow.spriteName);

		// Gold rewards fill the description with the amount: one number when min equals max,
		// otherwise both bounds joined as " min ~ max ", each formatted by intComma.
		if(rewardRow.rewardType == eRewardType.Gold)
		{
			if(rewardRow.minCount == rewardRow.maxCount)
			{
				m_textDesc.text = StringHelper.get(m_shopRow.descId, ExtensionHelper.intComma(rewardRow.maxCount));
			}
			else
			{
				m_textDesc.text = StringHelper.get(m_shopRow.descId, string.Format(" {0} ~ {1} ", ExtensionHelper.intComma(rewardRow.minCount), ExtensionHelper.intComma(rewardRow.maxCount)));
			}
		}
		else
		{
			m_textDesc.text = StringHelper.get(m_shopRow.descId);
		}

		refresh();
	}

	/// <summary>
	/// Can only hide the row, never show it again. The row is hidden once no-ads is owned in three
	/// cases: a NoAds reward, a package that contains a NoAds reward, or an Ads price type.
	/// </summary>
	public override void refresh()
	{
		RewardRow rewardRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, m_shopRow.rewardId);
		if (rewardRow.rewardType == eRewardType.NoAds)
		{
			if (NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
			{
				gameObject.SetActive(false);
			}
		}
		else if(rewardRow.rewardType == eRewardType.Package)
		{
			RewardTable rewardTable = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<RewardTable>(eTable.Reward);
			RewardPackageRow rewardPackageRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>(eTable.RewardPackage, rewardRow.rewardPackageId);
			var itr = rewardPackageRow.getPackageEnumerator();
			while (itr.MoveNext())
			{
				RewardRow reward = rewardTable.getRow<RewardRow>(itr.Current.rewardItemId);
				if(reward.rewardType == eRewardType.NoAds)
				{
					if(NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
					{
						gameObject.SetActive(false);
						// One NoAds entry is enough, so the scan stops at the first.
						break;
					}
				}
			}
		}

		if (m_shopRow.priceType == ePriceType.Ads)
		{
			if (NLib.NonMonoSingleton<User>.instance.userInfo.isNoAds)
			{
				gameObject.SetActive(false);
			}
		}
	}

	#endregion Public
}
