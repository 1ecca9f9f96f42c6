/*
 * Toast window that shows a gold amount. initialize runs the base toast setup, then writes the
 * long value as text through longComma.
 */
using NLib;
using NLib.Constants;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIGoldToastWindowCreateData : UIToastWindowCreateData
{
    public long gold;
}

public class UIGoldToastWindow : UIToastWindow
{
    [SerializeField]
    private Text m_textGold;

    private void Awake()
    {
        NLib.Console.assert(m_textGold != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIGoldToastWindowCreateData windowCreateData = createData as UIGoldToastWindowCreateData;
        m_textGold.text = windowCreateData.gold.longComma();
    }
}
