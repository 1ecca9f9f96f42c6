/*
 * initialize reads the UIBuyWindowCreateData, shows its description and comma-grouped price, and
 * shows only the buttons whose callback is set. onGold and onAds then pass the window itself to
 * the matching stored callback, which decides when to close it.
 */
using System;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

/// <summary>
/// Asks to buy something for gold or for a watched ad. The window stays open until a callback
/// closes it, so a failed buy can be retried.
/// </summary>
public class UIBuyWindow : UIGameWindow
{
    [SerializeField]
    private Text m_textDesc;
    [SerializeField]
    private Text m_textPrice;
    [SerializeField]
    private GameObject m_objGoldButton;
    [SerializeField]
    private GameObject m_objAdsButton;

    private Action<UIBuyWindow> m_yesCallback;
    private Action<UIBuyWindow> m_adsCallback;

    private void Awake()
    {
        Console.assert(m_textDesc != null);
        Console.assert(m_textPrice != null);
        Console.assert(m_objGoldButton != null);
        Console.assert(m_objAdsButton != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // The as-cast yields null for any other create data type, and the lines below dereference
        // it, so callers must pass a UIBuyWindowCreateData.
        UIBuyWindowCreateData buyCreateData = createData as UIBuyWindowCreateData;
        m_yesCallback = buyCreateData.yesCallback;
        m_adsCallback = buyCreateData.adsCallback;

        m_textDesc.text = buyCreateData.desc;
        m_textPrice.text = buyCreateData.price.intComma();

        // A gold-only offer leaves adsCallback null, so only the gold button shows.
        m_objGoldButton.SetActive(m_yesCallback != null);
        m_objAdsButton.SetActive(m_adsCallback != null);
    }

    public void onGold()
    {
        // This check makes a call with no stored callback do nothing instead of throwing.
        if (m_yesCallback != null)
        {
            m_yesCallback(this);
        }
    }

    public void onAds()
    {
        if (m_adsCallback != null)
        {
            m_adsCallback(this);
        }
    }
}
