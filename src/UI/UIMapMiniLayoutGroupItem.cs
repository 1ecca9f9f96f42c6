using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small map entry, such as a fish's habitat, showing the map's name.
/// </summary>
public class UIMapMiniLayoutGroupItem : UILayoutGroupItem
{
  [SerializeField]
  private Text m_textMapName = null;

  private void Awake()
  {
    Console.assert(m_textMapName != null);
  }

  public override void initialize(UILayoutGroupItemCreateData createData)
  {
    base.initialize(createData);

    UIMapMiniLayoutGroupItemCreateData uiCreateData = createData as UIMapMiniLayoutGroupItemCreateData;
    MapRow mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, uiCreateData.mapTableId);
    m_textMapName.text = StringHelper.get(mapRow.mapNameId);
  }
}
