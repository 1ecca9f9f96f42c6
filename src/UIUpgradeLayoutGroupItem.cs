/*
 * One row of the upgrade list, bound to one of three gear kinds (rod, fishing line, reel) taken
 * from its create data. refresh reads the matching user gear to fill the icon, name, stat, price
 * and level text, and shows one of three button contents: max level, a rewarded-ad upgrade, or the
 * normal gold upgrade. onUpgrade pays gold and raises the level, while onAdsUpgrade raises it for
 * free after a successful ad. Both then play a sound, post a marker-refresh message, replay the
 * effect and refresh the parent group. onTip toggles an animated tip bubble and dims the icon
 * while the tip is shown.
 */
using DG.Tweening;
using NLib;
using System;
using UnityEngine;
using UnityEngine.UI;
using Console = NLib.Console;

public class UIUpgradeLayoutGroupItem : UILayoutGroupItem
{
    /// <summary>
    /// Selects which user gear object a row reads and upgrades; refresh, onUpgrade and onAdsUpgrade
    /// each branch on it with the same three-way pattern.
    /// </summary>
    public enum eUpgradeType
    {
        Rod,
        FishLine,
        Reel
    }

    [SerializeField]
    private Image m_imgIcon;
    [SerializeField]
    private Text m_textName;
    [SerializeField]
    private GameObject m_objTipBubble;
    [SerializeField]
    private Text m_textTipDesc;
    [SerializeField]
    private Button m_btnUpgrade;
    [SerializeField]
    private Button m_btnAdsUpgrade;
    [SerializeField]
    private GameObject m_objUpgradeButtonContent;
    [SerializeField]
    private GameObject m_objUpgradeMaxButtonContent;
    [SerializeField]
    private GameObject m_objUgradeAdsButtonContent;
    [SerializeField]
    private GameObject m_objUpgradeEffect;
    [SerializeField]
    private Text m_textLevel;
    [SerializeField]
    private Text m_textValue;
    [SerializeField]
    private Text m_textValueName;
    [SerializeField]
    private Text m_textUpgradePrice;
    [SerializeField]
    private Transform m_effectDummy;

    /// <summary>
    /// Set once from the create data in initialize; every other method branches on it, so
    /// initialize must run before refresh or the handlers.
    /// </summary>
    private eUpgradeType m_type;

    /// <summary>
    /// Asserts that the inspector references are set before initialize, refresh and the handlers
    /// use them without null checks.
    /// </summary>
    private void Awake()
    {
        Console.assert(null != m_imgIcon);
        Console.assert(null != m_btnUpgrade);
        Console.assert(null != m_textLevel);
        Console.assert(null != m_textValue);
        Console.assert(null != m_textValueName);
        Console.assert(null != m_textUpgradePrice);
        Console.assert(null != m_textName);
        Console.assert(null != m_objUpgradeButtonContent);
        Console.assert(null != m_objUpgradeMaxButtonContent);
        Console.assert(null != m_objUgradeAdsButtonContent);
        Console.assert(null != m_objUpgradeEffect);
        Console.assert(null != m_effectDummy);
        Console.assert(null != m_textTipDesc);
        Console.assert(null != m_objTipBubble);
        Console.assert(null != m_btnAdsUpgrade);
    }

    public override void initialize(UILayoutGroupItemCreateData createData)
    {
        base.initialize(createData);

        // The create data must be the upgrade-specific subclass; with any other type the as-cast
        // yields null and reading type on the next line throws.
        var itemCreateData = createData as UIUpgradeLayoutGroupItemCreateData;

        m_type = itemCreateData.type;

        // Tags go on before the first refresh, and the tip bubble starts hidden every time a row
        // is initialized.
        initializeTutorialTag();
        m_objTipBubble.SetActive(false);
        refresh();
    }

    /// <summary>
    /// Gives each type its own tag on the normal upgrade button so each one can be found on its
    /// own; Unity throws if a tag name is not defined in the project's tag list.
    /// </summary>
    public void initializeTutorialTag()
    {
        if (m_type == eUpgradeType.Rod)
        {
            m_btnUpgrade.tag = "TutorialRodUpgrade";
        }
        else if (m_type == eUpgradeType.Reel)
        {
            m_btnUpgrade.tag = "TutorialReelUpgrade";
        }
        else if (m_type == eUpgradeType.FishLine)
        {
            m_btnUpgrade.tag = "TutorialFishLineUpgrade";
        }
    }

    /// <summary>
    /// Stats differ by type: rod power is truncated to an int, reel lengthPercent is shown times
    /// 100 as a plus-signed percent, and line length is shown as it is. At max level the button is
    /// disabled and only the max content shows. Otherwise the ad content replaces the normal one
    /// only when the user has ads, the internet is reachable, the level is 10 or lower and gold
    /// can't cover the price.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        if (m_type == eUpgradeType.Rod)
        {
            m_imgIcon.sprite = ResourceManager.instance.getSprite(eSprite.IconRod);
            m_textName.text = StringHelper.get(eString.Rod);
            m_textValueName.text = StringHelper.get(eString.Power);
            // The cast drops any fraction, so a power of 12.7 shows as 12.
            m_textValue.text = ((int)User.instance.userRod.power).ToString();
            m_textUpgradePrice.text = User.instance.userRod.upgradePrice.intComma();
            // For example, level 3 shows as "Lv 3".
            m_textLevel.text = string.Format("Lv {0}", User.instance.userRod.level.ToString());
            m_textTipDesc.text = StringHelper.get(eString.TipRod);

            // Max level overrides every other state, so neither an ad nor a paid upgrade is
            // offered.
            if (User.instance.userRod.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                // Offline or no-ads users always get the normal button, even when they can't
                // afford it; tapping it then opens the not-enough-gold window in onUpgrade.
                if (User.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Ad fallback only for early levels: at level 10 with price 800 and 500 gold
                    // the ad content shows, while at level 11 with the same gold the normal button
                    // shows. This branch leaves m_btnUpgrade.interactable as it was.
                    if (10 >= User.instance.userRod.level &&
                        User.instance.userCurrency.canDecreaseGold(User.instance.userRod.upgradePrice) == false)
                    {
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
        else if (m_type == eUpgradeType.Reel)
        {
            m_imgIcon.sprite = ResourceManager.instance.getSprite(eSprite.IconReel);
            m_textName.text = StringHelper.get(eString.Reel);
            m_textValueName.text = StringHelper.get(eString.Length);
            // lengthPercent is a fraction, so 0.25 becomes 25 and shows as "+25%".
            m_textValue.text = string.Format("+{0}%", User.instance.userReel.lengthPercent * 100.0f);
            m_textUpgradePrice.text = User.instance.userReel.upgradePrice.intComma();
            m_textLevel.text = string.Format("Lv {0}", User.instance.userReel.level.ToString());
            m_textTipDesc.text = StringHelper.get(eString.TipReel);

            if (User.instance.userReel.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                if (User.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Same rule as the rod: ad content only at level 10 or lower when gold can't
                    // cover the reel's price.
                    if (10 >= User.instance.userReel.level &&
                        User.instance.userCurrency.canDecreaseGold(User.instance.userReel.upgradePrice) == false)
                    {
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
        else if (m_type == eUpgradeType.FishLine)
        {
            m_imgIcon.sprite = ResourceManager.instance.getSprite(eSprite.IconFishLine);
            m_textName.text = StringHelper.get(eString.FishLine);
            m_textValueName.text = StringHelper.get(eString.Length);
            // Shown without a sign or percent, unlike the reel's value.
            m_textValue.text = User.instance.userFishLine.length.ToString();
            m_textUpgradePrice.text = User.instance.userFishLine.upgradePrice.intComma();
            m_textLevel.text = string.Format("Lv {0}", User.instance.userFishLine.level.ToString());
            m_textTipDesc.text = StringHelper.get(eString.TipFishLine);

            if (User.instance.userFishLine.isMaxLevel())
            {
                m_btnUpgrade.interactable = false;
                m_objUpgradeButtonContent.SetActive(false);
                m_objUgradeAdsButtonContent.SetActive(false);
                m_objUpgradeMaxButtonContent.SetActive(true);
            }
            else
            {
                if (User.instance.userInfo.isNoAds == false && SystemHelper.isInternetReachable())
                {
                    // Same rule as the rod and reel, using the fishing line's level and price.
                    if (10 >= User.instance.userFishLine.level &&
                        User.instance.userCurrency.canDecreaseGold(User.instance.userFishLine.upgradePrice) == false)
                    {
                        m_objUpgradeButtonContent.SetActive(false);
                        m_objUgradeAdsButtonContent.SetActive(true);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                    else
                    {
                        m_btnUpgrade.interactable = true;
                        m_objUpgradeButtonContent.SetActive(true);
                        m_objUgradeAdsButtonContent.SetActive(false);
                        m_objUpgradeMaxButtonContent.SetActive(false);
                    }
                }
                else
                {
                    m_btnUpgrade.interactable = true;
                    m_objUpgradeButtonContent.SetActive(true);
                    m_objUgradeAdsButtonContent.SetActive(false);
                    m_objUpgradeMaxButtonContent.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Upgrades without spending gold, but only in the callback when the ad reports success. The
    /// max-level check also runs there, so a row already at max level is never upgraded.
    /// </summary>
    public void onAdsUpgrade()
    {
        GameAdsManager.instance.showAds(eAdsSystem.Upgrade,
            (result) =>
            {
                if (result == true)
                {
                    // 광고보기 성공 + 보상 이벤트 로그 전송
                    FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardUpgrade");

                    if (m_type == eUpgradeType.Rod)
                    {
                        if (User.instance.userRod.isMaxLevel() == false)
                        {
                            User.instance.userRod.upgrade();
                            SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                            // Queues a MsgUIRefreshCanAcquiresMarker through the message manager
                            // once the stat has changed.
                            GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                            // Turning the effect off and then on restarts it, even if the last
                            // play has not finished.
                            m_objUpgradeEffect.SetActive(false);
                            m_objUpgradeEffect.SetActive(true);

                            // Refreshes the parent group after the level change, so the new level,
                            // price and button state show.
                            m_parent.refresh();
                        }
                    }
                    else if (m_type == eUpgradeType.Reel)
                    {
                        if (User.instance.userReel.isMaxLevel() == false)
                        {
                            User.instance.userReel.upgrade();
                            SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                            GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                            m_objUpgradeEffect.SetActive(false);
                            m_objUpgradeEffect.SetActive(true);

                            m_parent.refresh();
                        }
                    }
                    else if (m_type == eUpgradeType.FishLine)
                    {
                        if (User.instance.userFishLine.isMaxLevel() == false)
                        {
                            User.instance.userFishLine.upgrade();
                            SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                            GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                            m_objUpgradeEffect.SetActive(false);
                            m_objUpgradeEffect.SetActive(true);

                            m_parent.refresh();
                        }
                    }
                }
            });
    }


    /// <summary>
    /// Paid upgrade: nothing happens at max level. Otherwise the price is read once, checked
    /// against gold and deducted, and only then is the gear upgraded, so the charge is the price of
    /// the current level.
    /// </summary>
    public void onUpgrade()
    {
        if (m_type == eUpgradeType.Rod)
        {
            if (User.instance.userRod.isMaxLevel() == false)
            {
                var price = User.instance.userRod.upgradePrice;
                if (User.instance.userCurrency.canDecreaseGold(price))
                {
                    // Gold is deducted before upgrade() with the price captured above, because the
                    // upgrade may change upgradePrice.
                    User.instance.userCurrency.decreaseGold(price);
                    User.instance.userRod.upgrade();
                    SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                    GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    // The whole parent group is refreshed, since spent gold can change which rows
                    // offer the ad or the normal button.
                    m_parent.refresh();
                }
                else
                {
                    // Shows the shortfall: a price of 800 with 500 gold opens the window with 300.
                    GameUIManager.instance.openNotEnoughGoldWindow(Math.Abs(price - User.instance.userCurrency.gold));
                }
            }
        }
        else if (m_type == eUpgradeType.Reel)
        {
            if (User.instance.userReel.isMaxLevel() == false)
            {
                var price = User.instance.userReel.upgradePrice;
                if (User.instance.userCurrency.canDecreaseGold(price))
                {
                    User.instance.userCurrency.decreaseGold(price);
                    User.instance.userReel.upgrade();
                    SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                    GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    m_parent.refresh();
                }
                else
                {
                    GameUIManager.instance.openNotEnoughGoldWindow(Math.Abs(price - User.instance.userCurrency.gold));
                }
            }
        }
        else if (m_type == eUpgradeType.FishLine)
        {
            if (User.instance.userFishLine.isMaxLevel() == false)
            {
                var price = User.instance.userFishLine.upgradePrice;
                if (User.instance.userCurrency.canDecreaseGold(price))
                {
                    User.instance.userCurrency.decreaseGold(price);
                    User.instance.userFishLine.upgrade();
                    SoundManager.instance.play(eResource.SeUpgrade, SoundType.SE);

                    GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());

                    m_objUpgradeEffect.SetActive(false);
                    m_objUpgradeEffect.SetActive(true);

                    m_parent.refresh();
                }
                else
                {
                    GameUIManager.instance.openNotEnoughGoldWindow(Math.Abs(price - User.instance.userCurrency.gold));
                }
            }
        }

        // Runs after every branch, including a maxed or unaffordable attempt. While a
        // ClickTutorial is current, both upgrade buttons on this row are disabled; refresh sets
        // interactable only on m_btnUpgrade, never on the ad button.
        if (TutorialManager.instance.current != null)
        {
            if (TutorialManager.instance.current is ClickTutorial)
            {
                m_btnUpgrade.interactable = false;
                m_btnAdsUpgrade.interactable = false;
            }
        }
    }

    /// <summary>
    /// If the tip is shown, the icon alpha goes back to 1 and the bubble shrinks from 1 to 0 over
    /// 0.3 s before it is deactivated. If it is hidden, the icon dims to 0.5 and the bubble is
    /// activated and grows from 0 to 1.
    /// </summary>
    public void onTip()
    {
        if (m_objTipBubble.activeSelf)
        {
            var color = m_imgIcon.color;
            color.a = 1.0f;
            m_imgIcon.color = color;

            m_objTipBubble.transform.localScale = Vector3.one;
            // SetUpdate(true) makes the tween ignore Time.timeScale, so it still plays while the
            // game is paused.
            m_objTipBubble.transform.DOScale(Vector3.zero, 0.3f)
                .SetUpdate(true)
                .SetEase(Ease.OutQuad)
                .OnComplete(
                () =>
                {
                    // Deactivated only after the shrink ends; until then activeSelf stays true, so
                    // a tap during the shrink takes the shrink branch again and restarts it from
                    // full scale.
                    m_objTipBubble.SetActive(false);
                });
        }
        else
        {
            var color = m_imgIcon.color;
            color.a = 0.5f;
            m_imgIcon.color = color;

            m_objTipBubble.SetActive(true);
            // Scale starts at zero so the bubble grows from nothing instead of popping in at its
            // last scale.
            m_objTipBubble.transform.localScale = Vector3.zero;
            m_objTipBubble.transform.DOScale(Vector3.one, 0.3f)
                .SetUpdate(true)
                .SetEase(Ease.OutQuad);
        }
    }
}
