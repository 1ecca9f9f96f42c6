/*
 * Draws one boat in the boat shop list and handles its buy and equip buttons. refreshData stores
 * the table id from the create data and calls refresh. refresh reads the boat row for the icon,
 * name, price and three stat gauges, then picks one of three states: owned and equipped, owned but
 * not equipped, or not owned. onBuy and onEquip change user data only; neither redraws the item
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIBoatLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
  public int tableId;
}

public class UIBoatLayoutGroupItem : UILayoutGroupItem
{
  [SerializeField]
  private Text m_textName = null;

  [SerializeField]
  private Text m_textPrice = null;

  [SerializeField]
  private Button m_btnEquip = null;

  [SerializeField]
  private Button m_btnBuy = null;

  [SerializeField]
  private GameObject m_equippedPanel = null;

  [SerializeField]
  private Image m_imgBoatIcon = null;

  [SerializeField]
  private GameObject m_defaultBg = null;

  [SerializeField]
  private GameObject m_objLockImage = null;

  [Space]
  [SerializeField]
  private Color m_colorIconLock = Color.white;

  [Space]
  [SerializeField]
  private Text m_textCarry = null;

  [SerializeField]
  private Text m_textSpeed = null;

  [SerializeField]
  private Text m_textMove = null;

  [Space]
  [SerializeField]
  private Text m_textCarryCount = null;

  [SerializeField]
  private Text m_textSpeedCount = null;

  [SerializeField]
  private Text m_textMoveCount = null;

  [Space]
  [SerializeField]
  private Image m_imgCarryGauge = null;

  [SerializeField]
  private Image m_imgSpeedGauge = null;

  [SerializeField]
  private Image m_imgMoveGauge = null;

  [Space]
  [SerializeField]
  private Image m_imgValueBg = null;

  [SerializeField]
  private Color m_colorEquippedValueBg = Color.white;

  [SerializeField]
  private Color m_colorUnequippedValueBg = Color.white;

  /// <summary>
  /// Table id of the shown boat; refresh treats 0 or below as unmatched and only logs an error.
  /// </summary>
  private int m_tableId = 0;

  public int tableId { get { return m_tableId; } }

  public override void initialize(UILayoutGroupItemCreateData createData)
  {
    base.initialize(createData);

    Console.assert(m_imgBoatIcon != null);
    Console.assert(m_textCarry != null);
    Console.assert(m_textSpeed != null);
    Console.assert(m_textMove != null);
    Console.assert(m_btnEquip != null);
    Console.assert(m_btnBuy != null);

    Console.assert(m_textCarryCount != null);
    Console.assert(m_textSpeedCount != null);
    Console.assert(m_textMoveCount != null);

    Console.assert(m_imgCarryGauge != null);
    Console.assert(m_imgSpeedGauge != null);
    Console.assert(m_imgMoveGauge != null);
    
    Console.assert(m_textName != null);
    Console.assert(m_textPrice != null);

    Console.assert(m_equippedPanel != null);
    Console.assert(m_defaultBg != null);
    Console.assert(m_objLockImage != null);

    Console.assert(m_imgValueBg != null);

    refreshData(createData);
  }

  public void refreshData(UILayoutGroupItemCreateData createData)
  {
    // createData must be a UIBoatLayoutGroupItemCreateData, otherwise the as cast leaves
    // uiCreateData null.
    UIBoatLayoutGroupItemCreateData uiCreateData = createData as UIBoatLayoutGroupItemCreateData;

    m_tableId = uiCreateData.tableId;

    refresh();
  }

  public override void refresh()
  {
    base.refresh();

    if (0 < m_tableId)
    {
      BoatRow boatRow = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>(eTable.Boat, m_tableId);

      string strBoatSpriteName = boatRow.spriteName;

      Sprite boatSprite = MonoSingleton<ResourceManager>.instance.getSprite(strBoatSpriteName);

      m_imgBoatIcon.sprite = boatSprite;
      m_imgBoatIcon.SetNativeSize();

      // The name string is formatted with the boat's carry value as its argument.
      m_textName.text = StringHelper.get(boatRow.nameId, boatRow.carry);
      m_textPrice.text = boatRow.price.intComma();

      m_textCarry.text = StringHelper.get(eString.Carry, string.Empty);
      m_textSpeed.text = StringHelper.get(eString.Speed, string.Empty);
      m_textMove.text = StringHelper.get(eString.Move, string.Empty);

      m_textCarryCount.text = boatRow.carry.ToString();
      // Speed and move are shown as truncated whole numbers, while the gauges below use the full
      // value.
      m_textSpeedCount.text = ((int)boatRow.speed).ToString();
      m_textMoveCount.text = ((int)boatRow.move).ToString();

      // Each gauge is the stat's share of a common maximum: a carry of 6 against a maximum of 10
      // fills 0.6.
      m_imgCarryGauge.fillAmount = (float)boatRow.carry / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxCarry);
      m_imgSpeedGauge.fillAmount = boatRow.speed / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxSpeed);
      m_imgMoveGauge.fillAmount = boatRow.move / NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.BoatMaxMove);

      // An owned boat shows its icon in normal colour and no buy button. The equipped one swaps
      // the default background for the equipped panel and hides the equip button.
      if (NonMonoSingleton<User>.instance.userBoat.isAcquired(m_tableId))
      {
        m_imgBoatIcon.color = Color.white;
        m_objLockImage.gameObject.SetActive(false);

        m_btnBuy.gameObject.SetActive(false);

        if (m_tableId == NonMonoSingleton<User>.instance.userBoat.equipId)
        {
          m_defaultBg.SetActive(false);
          m_equippedPanel.SetActive(true);
          m_btnEquip.gameObject.SetActive(false);

          m_imgValueBg.color = m_colorEquippedValueBg;
        }
        else
        {
          m_defaultBg.SetActive(true);
          m_equippedPanel.SetActive(false);
          m_btnEquip.gameObject.SetActive(true);

          m_imgValueBg.color = m_colorUnequippedValueBg;
        }
      }
      else
      {
        // Not owned: lock image, tinted icon and buy button, and no equip button.
        m_defaultBg.SetActive(true);
        m_equippedPanel.SetActive(false);

        m_btnBuy.gameObject.SetActive(true);
        m_btnEquip.gameObject.SetActive(false);

        m_imgBoatIcon.color = m_colorIconLock;
        m_objLockImage.gameObject.SetActive(true);

        m_imgValueBg.color = m_colorUnequippedValueBg;
      }
    }
    else
    {
      Console.error("Unmatched table Id : " + m_tableId);
    }
  }

  public void onEquip()
  {
    // The boat cannot be changed while the fishnet holds any fish; a toast is shown instead.
    if (0 < NonMonoSingleton<User>.instance.userCarry.count)
    {
      MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgFishnetHasFish));
    }
    else
    {
      NonMonoSingleton<User>.instance.userBoat.equip(m_tableId);
    }
  }

  public void onBuy()
  {
    BoatRow boatRow = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>(eTable.Boat, m_tableId);

    // Gold is checked before it is spent, and the boat is acquired only after payment.
    if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(boatRow.price))
    {
      NonMonoSingleton<User>.instance.userCurrency.decreaseGold(boatRow.price);
      NonMonoSingleton<User>.instance.userBoat.acquire(m_tableId);

      MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Boat)));
    }
    else
    {
      // The window gets the absolute shortfall: price 500 with 320 gold gives 180.
      MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs((boatRow.price - NonMonoSingleton<User>.instance.userCurrency.gold)));
    }
  }

  public override void onClick()
  {
    base.onClick();
  }
}
