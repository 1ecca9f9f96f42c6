/*
 * initialize looks up the fish row named by the create data, shows the grade string for the fish's
 * size, and hands that size to the layout group. Awake only asserts that both serialized
 * references are assigned.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bait tip: the grade of a fish's size and every active fish of that size.
/// </summary>
public class UIBaitTipWindow : UIGameWindow
{
    [SerializeField]
    private Text m_textGrade;
    [SerializeField]
    private UIBaitTipLayoutGroup m_uiBaitTipLayoutGroup;

    private void Awake()
    {
        Console.assert(m_textGrade != null);
        Console.assert(m_uiBaitTipLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIBaitTipWindowCreateData baitTipCreateData = createData as UIBaitTipWindowCreateData;
        FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, baitTipCreateData.fishTableId);

        // The size's enum number is the key passed to eStringGrade.get.
        m_textGrade.text = eStringGrade.get((int)fishRow.eSizeType);

        UIBaitTipLayoutGroupCreateData groupCreateData = new UIBaitTipLayoutGroupCreateData();
        groupCreateData.sizeType = fishRow.eSizeType;
        m_uiBaitTipLayoutGroup.initialize(groupCreateData);
    }
}
