using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using NLib;

/// <summary>
/// Tab item whose window fades and slides when selected. It implements ILayoutController so the
/// marker is repositioned whenever layout runs.
/// </summary>
public class UIWindowTabItem : UITabItem, ILayoutController
{
    [SerializeField] Text m_textTabName;
    [SerializeField] GameObject m_objTabWindow;
    [SerializeField] int m_tabDescStringId;
    [SerializeField] RectTransform m_uiMarker;
    Vector2 m_defaultTabWindowPos;
    void Awake()
    {
        Console.assert(m_objTabWindow != null);
        Console.assert(m_textTabName != null);
        Console.assert(m_uiMarker != null);
        // Saves the window's resting position as the endpoint of the slide-in.
        m_defaultTabWindowPos = m_objTabWindow.GetComponent<RectTransform>().anchoredPosition;
    }
    public override void initialize(UITab tab)
    {
        base.initialize(tab);
    }

    public void SetLayoutHorizontal()
    {
        rePosingMarker();
    }
    public void SetLayoutVertical()
    {
    }

    public void rePosingMarker()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();
        // Places the marker 20 units left of the item's left edge and 5 down. For example, a width
        // of 200 gives x = -120.
        Vector2 markerPos = new Vector2(rectTransform.sizeDelta.x * 0.5f * -1f - 20f, -5f);
        m_uiMarker.anchoredPosition = markerPos;
    }

    public override void select()
    {
        base.select();
        TweenHelper.fadeTextColor(m_textTabName, new Color(0f, 0f, 0f, 0.3f), new Color(1f, 1f, 1f, 1f), 0.2f, true);
        // The window is activated in the start callback so the fade-in is visible.
        TweenHelper.fadeCanvasGroup(m_objTabWindow, 0f, 1f, 0.5f, true, Ease.OutQuad, () => {
            m_objTabWindow.SetActive(true);
        });

        UIWindowTab uiTab = tab as UIWindowTab;
        // Each item needs a positive description string id, which is shown in the shared tab
        // description text.
        Console.assert(0 < m_tabDescStringId);
        uiTab.textTabDesc.text = StringHelper.get(m_tabDescStringId);

        // The window slides up 25 units into its saved position over 0.5 s.
        Vector2 dir = new Vector2(m_defaultTabWindowPos.x, m_defaultTabWindowPos.y - 25f);
        TweenHelper.moveRectTransform(m_objTabWindow, dir, m_defaultTabWindowPos, 0.5f, true, Ease.OutQuad);
    }

    public override void unselect()
    {
        base.unselect();
        TweenHelper.fadeTextColor(m_textTabName, new Color(1f, 1f, 1f, 1f), new Color(0f, 0f, 0f, 0.3f), 0.2f, true);
        // The window is deactivated only after the fade-out completes.
        TweenHelper.fadeCanvasGroup(m_objTabWindow, 1f, 0f, 0.5f, true, Ease.OutQuad, () => {

        }, () => {
            m_objTabWindow.SetActive(false);
        });
    }
    public void setActiveMarker(bool active)
    {
        m_uiMarker.gameObject.SetActive(active);
    }
    /// <summary>
    /// Does nothing here; subclasses override it to update their marker.
    /// </summary>
    public virtual void refreshMarker()
    {
    }
}
