/*
 * Shows one option item from the OptionItem table as a row with icon, name, description, price and
 * owned count, and lets the player buy it with gold. initialize and refreshData both store
 * m_tableId and then call refresh, which rebuilds the whole row from the table row and the User's
 * option-item state. onBuy checks gold, spends the price, adds one item and then calls onEquip.
 * For BaitGrade items these steps wait for a yes/no confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

public class UIOptionItemLayoutGroupItem : UILayoutGroupItem
{
#pragma warning disable 0067
#pragma warning disable 0114
#pragma warning disable 0108

	#region Inspector Variables

	[SerializeField] private Image m_imgItemIcon;
	[SerializeField] private Text m_textCount;
	[SerializeField] private Text m_textName;
	[SerializeField] private Text m_textDesc;
	[SerializeField] private Button m_btnEquip;
	[SerializeField] private Button m_btnBuy;
	[SerializeField] private Text m_textPrice;
	/// <summary>
	/// m_imgDefaultPanel is hidden and m_objEquippedPanel shown only while the item is owned and
	/// equipped; refresh resets both before deciding.
	/// </summary>
	[SerializeField] private Image m_imgDefaultPanel;
	[SerializeField] private GameObject m_objEquippedPanel;

	#endregion Inspector Variables

	#region Member Variables

	/// <summary>
	/// Id of the OptionItem row shown; zero or below skips the lookup in refresh, so the texts keep
	/// whatever they held before.
	/// </summary>
	private int m_tableId;

	#endregion Member Variables

	#region Property

	public int tableId { get { return m_tableId; } }

	#endregion Property

	#region Unity

	private void Awake()
	{
		// refresh dereferences every one of these references without checks, so each is asserted
		// once here.
		NLib.Console.assert(m_imgItemIcon != null);
		NLib.Console.assert(m_textCount != null);
		NLib.Console.assert(m_btnEquip != null);
		NLib.Console.assert(m_btnBuy != null);
		NLib.Console.assert(m_textName != null);
		NLib.Console.assert(m_textPrice != null);
		NLib.Console.assert(m_textDesc != null);
		NLib.Console.assert(m_imgDefaultPanel != null);
		NLib.Console.assert(m_objEquippedPanel != null);
	}

	#endregion Unity

	#region Public

	public override void initialize(UILayoutGroupItemCreateData createData)
	{
		base.initialize(createData);

		// createData must be a UIOptionItemLayoutGroupItemCreateData; the 'as' cast gives null for
		// any other type and the next line then throws.
		UIOptionItemLayoutGroupItemCreateData data = createData as UIOptionItemLayoutGroupItemCreateData;
		m_tableId = data.tableId;

		refresh();
	}

	public void refreshData(int tableId)
	{
		// Rebinds this existing item to another table id and redraws it, so a row can be reused
		// without a new initialize.
		m_tableId = tableId;
		refresh();
	}

	public override void refresh()
	{
		base.refresh();

		// Everything is reset to the not-owned state first, so each branch below only turns on
		// what it needs; otherwise a row reused through refreshData could keep a stale Equipped
		// panel.
		m_btnBuy.gameObject.SetActive(false);
		m_btnEquip.gameObject.SetActive(false);
		m_objEquippedPanel.gameObject.SetActive(false);
		m_imgDefaultPanel.enabled = true;

		if (0 < m_tableId)
		{
			OptionItemRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, m_tableId);
			m_textPrice.text = ExtensionHelper.intComma(row.price);
			m_textName.text = StringHelper.get(row.nameId);
			// Only BaitGuard and HideBait descriptions take a number; abilityValue is cast to int
			// before formatting, so any fraction is dropped.
			if (row.eAbilityType == eAbilityType.BaitGuard || row.eAbilityType == eAbilityType.HideBait)
			{
				m_textDesc.text = StringHelper.get(row.descId, (int)row.abilityValue);
			}
			else
			{
				m_textDesc.text = StringHelper.get(row.descId);
			}
			m_imgItemIcon.sprite = NLib.MonoSingleton<ResourceManager>.instance.getSprite(row.spriteName);
			m_textCount.text = NLib.NonMonoSingleton<User>.instance.userOptionItem.getCount(m_tableId).ToString();

			// Owned and equipped shows the Equipped panel in place of the default background;
			// owned but not equipped, or not owned, shows the buy button. The equip button stays
			// hidden in every case.
			if (0 < NLib.NonMonoSingleton<User>.instance.userOptionItem.getCount(m_tableId))
			{
				if (NLib.NonMonoSingleton<User>.instance.userOptionItem.isEquip(m_tableId))
				{
					m_objEquippedPanel.gameObject.SetActive(true);
					m_imgDefaultPanel.enabled = false;
				}
				else
				{
					m_btnBuy.gameObject.SetActive(true);
				}
			}
			else
			{
				m_btnBuy.gameObject.SetActive(true);
			}
		}
	}

	public void onEquip()
	{
		// Looks up the row only for its ability type; equip receives both the type and this id,
		// and this item is not redrawn here.
		OptionItemRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, m_tableId);
		NLib.NonMonoSingleton<User>.instance.userOptionItem.equip(row.eAbilityType, this.m_tableId);
	}

	public void onUnequip()
	{
		OptionItemRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, m_tableId);
		// unequip takes just the ability type, not the table id.
		NLib.NonMonoSingleton<User>.instance.userOptionItem.unequip(row.eAbilityType);
	}

    public void onBuy()
	{
		OptionItemRow row = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<OptionItemRow>(eTable.OptionItem, m_tableId);
		int gold = row.price;
		if (NLib.NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(gold))
		{
			// BaitGrade purchases first show the ChangeEquipped yes/no window; the purchase steps
			// run only inside the callback passed to it.
			if (row.eAbilityType == eAbilityType.BaitGrade)
			{
				NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgYesNoMessageWindow(StringHelper.get(eString.ChangeEquipped), () =>
				{
					NLib.NonMonoSingleton<User>.instance.userCurrency.decreaseGold(gold);
					NLib.NonMonoSingleton<User>.instance.userOptionItem.acquire(m_tableId, 1);
					NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgEquip, StringHelper.get(row.nameId)));

					// Buying always equips the new item right after acquiring it.
					onEquip();
				}, null, null));
			}
			else
			{
				NLib.NonMonoSingleton<User>.instance.userCurrency.decreaseGold(gold);
				NLib.NonMonoSingleton<User>.instance.userOptionItem.acquire(m_tableId, 1);
				NLib.MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgEquip, StringHelper.get(row.nameId)));

				onEquip();
			}
		}
		else
		{
			// Shows how much gold is missing as Abs(price - gold); for example, a price of 500
			// with 320 gold owned shows 180.
			NLib.MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs(gold - NLib.NonMonoSingleton<User>.instance.userCurrency.gold));
		}
	}

	#endregion Public

	#region Virtual Private

	protected override void Dispose(bool disposing)
	{
		// The call is forwarded to the base only when disposing is true; a call with false does
		// nothing here.
		if (disposing)
		{
			base.Dispose(disposing);
		}
	}

	#endregion override Private
}
