/*
 * Draws one crew member in the crew shop list and handles its buy and equip buttons. refreshData
 * stores the table id and calls refresh, which loads the icon, name, price and gold bonus label
 * from the crew row. It then picks the equipped, owned or locked state. The equipped crew's
 * goldBonusRate also raises the gold paid when an aquarium fish is sold.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UICrewLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
  public int tableId;
}

public class UICrewLayoutGroupItem : UILayoutGroupItem
{
  [SerializeField]
  private Button m_btnEquip = null;

  [SerializeField]
  private Button m_btnBuy = null;

  [SerializeField]
  private Image m_imgCrewIcon = null;

  [SerializeField]
  private Text m_textName = null;

  [SerializeField]
  private Text m_textRate = null;

  [SerializeField]
  private Text m_textPrice = null;

  [SerializeField]
  private GameObject m_equippedPanel = null;

  [SerializeField]
  private GameObject m_defaultBg = null;

  [SerializeField]
  private GameObject m_objLockImage = null;

  [SerializeField]
  private Color m_colorIconLock = Color.white;

  [Space]
  [SerializeField]
  private Image m_imgRateBg = null;

  [SerializeField]
  private Color m_colorEquippedRateBg = Color.white;

  [SerializeField]
  private Color m_colorUnequippedRateBg = Color.white;

  /// <summary>
  /// Crew table id; 0 or below makes refresh log an error and draw nothing.
  /// </summary>
  private int m_tableId = 0;

  public int tableId { get { return m_tableId; } }

  public override void initialize(UILayoutGroupItemCreateData createData)
  {
    base.initialize(createData);

    Console.assert(m_imgCrewIcon != null);
    Console.assert(m_textName != null);
    Console.assert(m_textRate != null);
    Console.assert(m_btnEquip != null);
    Console.assert(m_btnBuy != null);
    Console.assert(m_textPrice != null);
    Console.assert(m_equippedPanel != null);
    Console.assert(m_defaultBg != null);
    Console.assert(m_objLockImage != null);
    Console.assert(m_imgRateBg != null);

    refreshData(createData);
  }

  public void refreshData(UILayoutGroupItemCreateData createData)
  {
    UICrewLayoutGroupItemCreateData uiCreateData = createData as UICrewLayoutGroupItemCreateData;

    m_tableId = uiCreateData.tableId;

    refresh();
  }

  public override void refresh()
  {
    base.refresh();

    if (0 < m_tableId)
    {
      string strCrewSpriteName = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId).spriteName;

      Sprite crewSprite = MonoSingleton<ResourceManager>.instance.getSprite(strCrewSpriteName);

      m_imgCrewIcon.sprite = crewSprite;
      m_imgCrewIcon.SetNativeSize();

      CrewRow crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId);
      m_textName.text = StringHelper.get(crewRow.nameId);
      m_textPrice.text = crewRow.price.intComma();

      // The bonus is shown as a percentage: a rate of 0.15 is passed to the string as 15. A zero
      // rate hides the label and its background.
      if(0f < crewRow.goldBonusRate)
      {
        m_textRate.text = StringHelper.get(eString.GoldRate, crewRow.goldBonusRate * 100f);
        m_imgRateBg.gameObject.SetActive(true);
      }
      else
      {
        m_textRate.text = string.Empty;
        m_imgRateBg.gameObject.SetActive(false);
      }

      if (NonMonoSingleton<User>.instance.userCrew.isAcquired(m_tableId))
      {
        m_imgCrewIcon.color = Color.white;
        m_objLockImage.gameObject.SetActive(false);

        m_btnBuy.gameObject.SetActive(false);
        // Only the equipped crew gets the equipped panel and the equipped rate background colour.
        if (m_tableId == NonMonoSingleton<User>.instance.userCrew.equipId)
        {
          m_defaultBg.SetActive(false);
          m_equippedPanel.SetActive(true);
          m_btnEquip.gameObject.SetActive(false);

          m_imgRateBg.color = m_colorEquippedRateBg;
        }
        else
        {
          m_defaultBg.SetActive(true);
          m_equippedPanel.SetActive(false);
          m_btnEquip.gameObject.SetActive(true);

          m_imgRateBg.color = m_colorUnequippedRateBg;
        }
      }
      else
      {
        // Not owned: tinted icon, lock image and buy button, with no equip button.
        m_defaultBg.SetActive(true);
        m_equippedPanel.SetActive(false);

        m_btnBuy.gameObject.SetActive(true);
        m_btnEquip.gameObject.SetActive(false);

        m_imgCrewIcon.color = m_colorIconLock;
        m_objLockImage.gameObject.SetActive(true);

        m_imgRateBg.color = m_colorUnequippedRateBg;
      }
    }
    else
    {
      Console.error("Unmatched table Id : " + m_tableId);
    }
  }

  public void onEquip()
  {
    // No fishnet check is made before the crew is switched.
    NonMonoSingleton<User>.instance.userCrew.equip(m_tableId);
  }

  public void onBuy()
  {
    CrewRow crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, m_tableId);

    // Payment comes before acquisition. With too little gold the window gets the absolute
    // shortfall, for example price 300 with 120 gold gives 180.
    if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(crewRow.price))
    {
      NonMonoSingleton<User>.instance.userCurrency.decreaseGold(crewRow.price);
      NonMonoSingleton<User>.instance.userCrew.acquire(m_tableId);

      // The toast names the purchase with the Costume string.
      MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.Costume)));
    }
    else
    {
      MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(System.Math.Abs((crewRow.price - NonMonoSingleton<User>.instance.userCurrency.gold)));
    }
  }

  public override void onClick()
  {
    base.onClick();
  }
}
