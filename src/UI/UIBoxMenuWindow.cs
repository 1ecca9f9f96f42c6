using NLib;
using UnityEngine;

/// <summary>
/// The box menu: the rod, reel and fishing line upgrade rows.
/// </summary>
public class UIBoxMenuWindow : UIGameWindow
{
    [SerializeField]
    private UIUpgradeLayoutGroup m_uiUpgradeLayoutGroup;

    private void Awake()
    {
        Console.assert(m_uiUpgradeLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        m_uiUpgradeLayoutGroup.initialize(new UILayoutGroupCreateData());
    }
}
