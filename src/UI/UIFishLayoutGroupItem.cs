using System.Collections.Generic;
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One fish of a list: its icon, size stars and name from the Fish table. The item type adds the
/// fishnet, send-to-aquarium and quest behaviour.
/// </summary>
public class UIFishLayoutGroupItem : UILayoutGroupItem
{
  public enum ItemType
  {
    None = 0,
    Fishnet,
    SendAquarium,
    Quest,
  }

  [SerializeField]
  private Image m_imgFishIcon = null;

  [SerializeField]
  private Text m_textName = null;

  [SerializeField]
  private List<Image> m_imgStars = new List<Image>();

  [SerializeField]
  private GameObject m_objSendMark = null;

  [SerializeField]
  private GameObject m_objQuestMark = null;

  /// <summary>
  /// A tap on a list's item opens the fish info window only while this is true; send mode ignores
  /// it.
  /// </summary>
  public bool canClick = true;

  private int m_tableId = 0;
  private ItemType m_itemType = ItemType.None;
  private eQuestSlot m_eQuestSlot;
  private UserCarry.CarryItem m_carryItem = null;
  private bool m_forceActiveIcon = false;

  public int tableId { get { return m_tableId; } }
  public ItemType itemType { get { return m_itemType; } }

  private void Awake()
  {
    Console.assert(m_imgFishIcon != null);
    Console.assert(m_textName != null);
    Console.assert(m_objSendMark != null);
    Console.assert(m_objQuestMark != null);
  }

  public override void initialize(UILayoutGroupItemCreateData createData)
  {
    base.initialize(createData);

    // A pooled item starts tappable again; the list that made it may turn that off.
    canClick = true;
    refreshByData(createData as UIFishLayoutGroupItemCreateData);
  }

  public void refreshByData(UIFishLayoutGroupItemCreateData createData)
  {
    m_tableId = createData.tableId;
    m_itemType = createData.itemType;
    m_eQuestSlot = createData._eQuestSlot;
    m_carryItem = createData.carryItem;
    m_forceActiveIcon = createData.forceActiveIcon;

    // A fishnet item shows the fish its carry item holds.
    if (m_carryItem != null)
    {
      m_tableId = m_carryItem.fishTableId;
    }

    refresh();
  }

  public override void refresh()
  {
    base.refresh();

    if (0 < m_tableId)
    {
      FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_tableId);

      m_textName.text = StringHelper.get(fishRow.nameId);
      m_imgFishIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(fishRow.spriteName);
      // A fish not yet caught keeps its icon hidden unless the list forces it visible.
      m_imgFishIcon.gameObject.SetActive(m_forceActiveIcon || NonMonoSingleton<User>.instance.userCatalog.isCaught(m_tableId));

      for (int i = 0; i < m_imgStars.Count; ++i)
      {
        m_imgStars[i].gameObject.SetActive(i < (int)fishRow.eSizeType);
      }
    }
    else
    {
      Console.error("Unmatched table Id : " + m_tableId);
    }

    refreshByItemType(m_itemType);
  }

  public void refreshByItemType(ItemType itemType)
  {
    m_itemType = itemType;

    m_objSendMark.SetActive(m_itemType == ItemType.SendAquarium);

    // The quest mark stays on the fish the quest still needs.
    if (m_itemType == ItemType.Quest)
    {
      m_objQuestMark.SetActive(false == NonMonoSingleton<User>.instance.userQuest.isCaughtFish(m_eQuestSlot, m_tableId));
    }
    else
    {
      m_objQuestMark.SetActive(false);
    }
  }

  public override void onClick()
  {
    if (m_itemType == ItemType.SendAquarium)
    {
      sendAquarium();
      return;
    }

    // A window's own fish (no list made it) only shows the fish.
    if (false == canClick || m_parent == null)
    {
      return;
    }

    base.onClick();

    UIFishInfoWindowCreateData createData = new UIFishInfoWindowCreateData();
    createData.tableId = m_tableId;
    MonoSingleton<GameUIManager>.instance.openFishInfoWindow(createData);
  }

  /// <summary>
  /// Moves this fish from the net into a free slot of the current aquarium; a full aquarium keeps
  /// the fish in the net and toasts.
  /// </summary>
  private void sendAquarium()
  {
    if (m_carryItem == null)
    {
      return;
    }

    User user = NonMonoSingleton<User>.instance;
    if (user.userAquarium.addFish(user.userInfo.curAquariumId, m_carryItem.fishTableId))
    {
      user.userCarry.removeItem(m_carryItem);
      m_carryItem = null;
      m_parent.removeItem(this);

      MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCarry());

      UICarryWindow carryWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UICarryWindow>("UI/Window/UICarryWindow/UICarryWindow");
      if (carryWindow != null)
      {
        carryWindow.refresh();
        carryWindow.refreshMarker();
      }
    }
    else
    {
      MonoSingleton<GameUIManager>.instance.openToastWindow(string.Format("{0} {1}", StringHelper.get(eString.Aquarium), StringHelper.get(eString.Max)));
    }
  }
}
