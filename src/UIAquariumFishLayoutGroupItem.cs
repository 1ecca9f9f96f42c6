/*
 * Shows one aquarium slot as a list item: a fish icon with size stars, and a gauge that drains
 * while the slot's auto-fishing schedule runs. initialize resets a reused item, loads the slot
 * through refreshByData and then starts the gauge coroutine. refreshByData looks up the schedule
 * and dims the panel when none is running, and refresh draws the icon and stars. Clicking opens a
 * sell window whose confirm callback pays gold, removes the fish from the scene and the user data,
 * then slides and fades the panel before the parent drops the item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NLib;
using DG.Tweening;

public class UIAquariumFishLayoutGroupItem : UILayoutGroupItem
{
  [SerializeField]
  private Image m_fishIcon = null;

  [SerializeField]
  private Image m_imgGaugeBg = null;

  [SerializeField]
  private Image m_imgGauge = null;

  [SerializeField]
  private List<Image> m_imgStars = new List<Image>();

  [SerializeField]
  private RectTransform m_rectPanel = null;

  private int m_aquariumId = 0;
  private int m_slotId = 0;
  /// <summary>
  /// Null once the fish is sold; refresh then draws nothing and onClick opens no window.
  /// </summary>
  private UserAquarium.Slot m_aquariumSlot = null;
  /// <summary>
  /// The slot's auto-fishing work, or null when none runs or once the gauge has drained to empty.
  /// </summary>
  private ScheduleWork m_scheduleWork = null;
  private Vector2 m_panelPos;

  private void Awake()
  {
    // The panel's resting position, which a sale's slide leaves behind.
    m_panelPos = m_rectPanel.anchoredPosition;
  }

  public override void initialize(UILayoutGroupItemCreateData createData)
  {
    base.initialize(createData);

    Console.assert(m_fishIcon != null);
    Console.assert(m_imgGaugeBg != null);
    Console.assert(m_imgGauge != null);
    Console.assert(m_rectPanel != null);

    // A pooled item sold before comes back as a new one.
    GetComponent<Button>().interactable = true;
    m_rectPanel.anchoredPosition = m_panelPos;

    UIAquariumFishLayoutGroupItemCreateData uiCreateData = createData as UIAquariumFishLayoutGroupItemCreateData;
    refreshByData(uiCreateData);

    // The coroutine is started only here; calling refreshByData on its own does not start another
    // one.
    StartCoroutine(coUpdate());
  }

  IEnumerator coUpdate()
  {
    // The loop stops when the work finishes or is dropped below. An Evaluate of 0.25 leaves
    // fillAmount at 0.75, so the gauge empties as Evaluate rises.
    while(m_scheduleWork != null && !m_scheduleWork.IsEnd)
    {
      m_imgGauge.fillAmount = 1f - m_scheduleWork.Evaluate;

      if(m_imgGauge.fillAmount <= 0f)
      {
        m_scheduleWork = null;

        m_imgGauge.fillAmount = 0f;
      }

      yield return null;
    }
  }

  public override void onClick()
  {
    base.onClick();

    // A slot whose fish id is 0 or below opens no window.
    if(m_aquariumSlot != null && 0 < m_aquariumSlot.fishId)
    {
      UISellWindowCreateData createData = new UISellWindowCreateData();
      createData.tableId = m_aquariumSlot.fishId;
      createData.yesCallback = () =>
      {
        AquariumScene aquariumScene = null;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<AquariumScene>(eScene.Aquarium, out aquariumScene))
        {
          aquariumScene.mapMgr.removeAquariumFish(m_aquariumSlot.uid);
        }

        CrewRow crewRow = NonMonoSingleton<GameTableManager>.instance.getRow<CrewRow>(eTable.Crew, NonMonoSingleton<User>.instance.userCrew.equipId);
        int sellPrice = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_aquariumSlot.fishId).price;
        // The crew bonus is added on top of the table price and then truncated: price 99 with rate
        // 0.15 gives 99 + 14.85 = 113.85, paid as 113.
        sellPrice = (int)(sellPrice + (sellPrice * crewRow.goldBonusRate));
        NonMonoSingleton<User>.instance.userCurrency.increaseGold(sellPrice);
        NonMonoSingleton<User>.instance.userAquarium.removeFish(m_aquariumId, m_slotId);
        // The slot is cleared before the tween starts, so a click during the slide finds no fish;
        // the button is also disabled.
        m_slotId = 0;
        m_aquariumSlot = null;
        GetComponent<Button>().interactable = false;
        TweenHelper.fadeCanvasGroup(m_rectPanel.gameObject, 1f, 0f, 0.25f, true, Ease.Linear);
        // Removal from the parent waits for the 0.25 s slide up by 40 units. SetUpdate(true) runs
        // the tween on unscaled time, so a zero time scale does not hold it.
        m_rectPanel.DOAnchorPosY(m_rectPanel.anchoredPosition.y + 40f, 0.25f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(()=> { m_parent.removeItem(this); m_parent.refresh(); });
      };

      MonoSingleton<GameUIManager>.instance.openSellWindow(createData);
    }
  }

  public override void refresh()
  {
    if(m_aquariumSlot != null)
    {
      if(0 < m_aquariumSlot.fishId)
      {
        FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, m_aquariumSlot.fishId);
        m_fishIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(fishRow.spriteName);
        m_fishIcon.gameObject.SetActive(true);
        m_imgGaugeBg.gameObject.SetActive(true);

        for (int i = 0; i < m_imgStars.Count; ++i)
        {
          // Shows the first eSizeType stars: a size value of 2 lights stars 0 and 1 and hides the
          // rest.
          if (i < (int)fishRow.eSizeType)
          {
            m_imgStars[i].gameObject.SetActive(true);
          }
          else
          {
            m_imgStars[i].gameObject.SetActive(false);
          }
        }
      }
      else
      {
        m_fishIcon.sprite = null;
        m_fishIcon.gameObject.SetActive(false);
        m_imgGaugeBg.gameObject.SetActive(false);

        for (int i = 0; i < m_imgStars.Count; ++i)
        {
          m_imgStars[i].gameObject.SetActive(false);
        }
      }
    }
  }

  public void refreshByData(UIAquariumFishLayoutGroupItemCreateData createData)
  {
    m_aquariumId = createData.aquariumId;
    m_slotId = createData.slotId;
    m_aquariumSlot = createData.aquariumSlot;

    // m_aquariumSlot must be non-null here, since its uid keys the schedule lookup.
    m_scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork(eSchedulerType.AutoFishing, m_aquariumSlot.uid);

    // With no running work, the gauge is empty and the panel is drawn at 35% opacity; only running
    // work gets full opacity.
    if (m_scheduleWork == null)
    {
      m_imgGauge.fillAmount = 0f;
      m_rectPanel.GetComponent<CanvasGroup>().alpha = 0.35f;
    }
    else
    {
      if (m_scheduleWork.IsEnd)
      {
        m_imgGauge.fillAmount = 0f;
        m_rectPanel.GetComponent<CanvasGroup>().alpha = 0.35f;
      }
      else
      {
        m_rectPanel.GetComponent<CanvasGroup>().alpha = 1f;
      }
    }
    refresh();
  }
}
