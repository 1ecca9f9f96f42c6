/*
 * Rod upgrade window that shows the rod's level, power and next upgrade price, and upgrades the
 * rod either for gold or after a rewarded ad. A successful upgrade switches the window to its
 * completed state: both upgrade buttons are hidden and OK is shown. refresh then redraws the
 * values from the rod data. Closing the window checks for a pending fishing failure and may open
 * the failed window.
 */
using System;
using NLib;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

public class UIUpgradeWindow : UIGameWindow
{
    [SerializeField]
    private Image m_imgItemIcon = null;
    [SerializeField]
    private Text m_textItemName = null;
    [SerializeField]
    private Text m_textItemLevel = null;
    [SerializeField]
    private Text m_textItemValue = null;
    [SerializeField]
    private Text m_textItemValueName = null;
    [SerializeField]
    private GameObject m_objUpgradeDesc = null;
    [SerializeField]
    private GameObject m_objUpgradeCompleteDesc = null;
    [SerializeField]
    private GameObject m_objUpgradeEffect = null;
    [SerializeField]
    private Text m_textPrice = null;
    [SerializeField]
    private Button m_btnAdsUpgrade = null;
    [SerializeField]
    private Button m_btnUpgrade = null;
    [SerializeField]
    private Button m_btnOk = null;

    private void Awake()
    {
        Console.assert(m_imgItemIcon != null);
        Console.assert(m_textItemName != null);
        Console.assert(m_textItemLevel != null);
        Console.assert(m_textItemValue != null);
        Console.assert(m_textItemValueName != null);
        Console.assert(m_objUpgradeDesc != null);
        Console.assert(m_objUpgradeCompleteDesc != null);
        Console.assert(m_btnAdsUpgrade != null);
        Console.assert(m_btnUpgrade != null);
        Console.assert(m_btnOk != null);
        Console.assert(m_objUpgradeEffect != null);
        Console.assert(m_textPrice != null);

    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        // Each opening resets the window to its pre-upgrade state: description shown, completion
        // text and OK button hidden.
        m_objUpgradeDesc.SetActive(true);
        m_objUpgradeCompleteDesc.SetActive(false);

        // Players with isNoAds lose the ad button, and the gold button is moved to x = 0, keeping
        // its y, so it sits alone in the middle.
        if (NonMonoSingleton<User>.instance.userInfo.isNoAds == false)
        {
            m_btnAdsUpgrade.gameObject.SetActive(true);
            m_btnUpgrade.gameObject.SetActive(true);
        }
        else
        {
            m_btnAdsUpgrade.gameObject.SetActive(false);
            m_btnUpgrade.gameObject.SetActive(true);
            RectTransform rect = m_btnUpgrade.GetComponent<RectTransform>();
            Vector2 vec = rect.anchoredPosition;
            vec.x = 0.0f;
            rect.anchoredPosition = vec;
        }
        m_btnOk.gameObject.SetActive(false);

        //Icon
        m_imgItemIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(eSprite.IconRod);
        m_textItemName.text = StringHelper.get(eString.Rod);

        refresh();
    }

    /// <summary>
    /// Ad path, which costs no gold. Nothing changes unless the ad reports true. A rod already at
    /// max level still logs the reward event but is not upgraded.
    /// </summary>
    public void onAdsUpgrade()
    {
        MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.Upgrade, (result) =>
        {
            if (result == true)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardUpgrade");

                if (!NonMonoSingleton<User>.instance.userRod.isMaxLevel())
                {
                    NonMonoSingleton<User>.instance.userRod.upgrade();

                    MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, (int)eSoundContext.UI);
                    // The marker refresh message is queued only after the level has changed.
                    MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                    //Effect
                    m_objUpgradeEffect.SetActive(true);

                    // desc
                    m_objUpgradeDesc.SetActive(false);
                    m_objUpgradeCompleteDesc.SetActive(true);

                    m_btnAdsUpgrade.gameObject.SetActive(false);
                    m_btnUpgrade.gameObject.SetActive(false);
                    m_btnOk.gameObject.SetActive(true);

                    // refresh now shows the new level and power, and the price of the next
                    // upgrade.
                    refresh();
                }
            }
        });
    }

    /// <summary>
    /// Gold path; a rod already at max level makes this do nothing.
    /// </summary>
    public void onUpgrade()
    {
        if (!NonMonoSingleton<User>.instance.userRod.isMaxLevel())
        {
            // The price is read once, before upgrade(), and that same value is both checked and
            // charged.
            int curUpgradePrice = NonMonoSingleton<User>.instance.userRod.upgradePrice;
            if (NonMonoSingleton<User>.instance.userCurrency.canDecreaseGold(curUpgradePrice))
            {
                m_objUpgradeEffect.SetActive(true);
                // Gold is taken before the level goes up.
                NonMonoSingleton<User>.instance.userCurrency.decreaseGold(curUpgradePrice);
                NonMonoSingleton<User>.instance.userRod.upgrade();

                MonoSingleton<SoundManager>.instance.play(eResource.SeUpgrade, SoundType.SE, 0.0f, 0.0f, false, (int)eSoundContext.UI);
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                //Effect
                m_objUpgradeEffect.SetActive(true);

                // desc
                m_objUpgradeDesc.SetActive(false);
                m_objUpgradeCompleteDesc.SetActive(true);

                m_btnAdsUpgrade.gameObject.SetActive(false);
                m_btnUpgrade.gameObject.SetActive(false);
                m_btnOk.gameObject.SetActive(true);

                refresh();
            }
            else
            {
                // Shortfall example: a price of 500 with 320 gold opens the not-enough-gold window
                // with 180.
                MonoSingleton<GameUIManager>.instance.openNotEnoughGoldWindow(Math.Abs(curUpgradePrice - NonMonoSingleton<User>.instance.userCurrency.gold));
            }
        }
    }

    /// <summary>
    /// Reads every value fresh from the rod data, so calling it again after an upgrade shows the
    /// new ones.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        // Upgrade bottom
        m_textItemLevel.text = string.Format("Lv {0}", NonMonoSingleton<User>.instance.userRod.level);
        m_textItemValueName.text = StringHelper.get(eString.Power);
        m_textItemValue.text = NonMonoSingleton<User>.instance.userRod.power.ToString();
        m_textPrice.text = ExtensionHelper.intComma(NonMonoSingleton<User>.instance.userRod.upgradePrice);
    }

    public override void onClose()
    {
        // Every parameterless close goes through closeCallback below.
        onClose(closeCallback);
    }

    /// <summary>
    /// Handles a pending fishing failure: the flag is cleared, and the failed window opens only
    /// when the bait size is not None.
    /// </summary>
    private void closeCallback()
    {
        if (true == NonMonoSingleton<User>.instance.userInfo.fishingFailed)
        {
            NonMonoSingleton<User>.instance.userInfo.fishingFailed = false;

            if (eSizeType.None != NonMonoSingleton<User>.instance.userStatus.eBaitSize)
            {
                MonoSingleton<GameUIManager>.instance.openFailedWindow(new UIGameWindowCreateData());
            }
        }
    }
}
