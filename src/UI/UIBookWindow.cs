/*
 * initialize sets up the base window, then gives the catalog group and the quest group each a
 * plain UILayoutGroupCreateData with no extra settings. Awake only asserts that both groups are
 * assigned.
 */
using NLib;
using UnityEngine;

/// <summary>
/// The book: the fish catalog and the quest list.
/// </summary>
public class UIBookWindow : UIGameWindow
{
    [SerializeField]
    private UICatalogLayoutGroup m_uiCatalogLayoutGroup;
    [SerializeField]
    private UIQuestLayoutGroup m_uiQuestLayoutGroup;

    private void Awake()
    {
        Console.assert(m_uiCatalogLayoutGroup != null);
        Console.assert(m_uiQuestLayoutGroup != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        m_uiCatalogLayoutGroup.initialize(new UILayoutGroupCreateData());
        m_uiQuestLayoutGroup.initialize(new UILayoutGroupCreateData());
    }
}
