using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIWindowTab : UITab
{
    [SerializeField] Color m_selectColor;
    [SerializeField] Color m_unselectColor;
    [SerializeField] Text m_textTabDesc;

    List<UIWindowTabItem> m_tabItems = new List<UIWindowTabItem>();

    public Text textTabDesc { get { return m_textTabDesc; } }
    public Color selectColor { get { return m_selectColor; } }
    public Color unselectColor { get { return m_unselectColor; } }

    void Awake()
    {
        Console.assert(m_textTabDesc != null);
        // Includes inactive children, so every tab item gets its marker refreshed.
        GetComponentsInChildren<UIWindowTabItem>(true, m_tabItems);
        refreshMarker();
    }

    public void refreshMarker()
    {
        for(int i = 0; i < m_tabItems.Count; i++)
        {
            m_tabItems[i].refreshMarker();
        }
    }
}
