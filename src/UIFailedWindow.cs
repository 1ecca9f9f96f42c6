/*
 * Shows one star per bait size level, then saves that size and resets the user's bait size to
 * None. A successful ad restores the saved size, replays the disappear effect and a sound, and
 * toasts the recovered grade. Closing any other way leaves the bait at None.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIFailedWindow : UIGameWindow
{
    private eSizeType m_sizeType;

    [SerializeField]
    private System.Collections.Generic.List<Image>  m_imgStars = new System.Collections.Generic.List<Image>();

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        for (int i = 0; i < m_imgStars.Count; i++)
        {
            m_imgStars[i].gameObject.SetActive(false);
        }

        // The star count equals the bait size's enum value; for example, 3 lights the first three.
        // The list must hold at least that many images.
        for (int i = 0; i < (int)NonMonoSingleton<User>.instance.userStatus.eBaitSize; i++)
        {
            m_imgStars[i].gameObject.SetActive(true);
        }

        m_sizeType = NonMonoSingleton<User>.instance.userStatus.eBaitSize;
        NonMonoSingleton<User>.instance.userStatus.eBaitSize = eSizeType.None;

        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
    }

    public override void onClose()
    {
        base.onClose();
    }

    public void onAdsRecovery()
    {
        MonoSingleton<GameAdsManager>.instance.showAds(eAdsSystem.RecoveryBait,
        (result) =>
        {
            if (result)
            {
                FirebaseAnalytics.logEvent("EventAds", "AdsReward", "AdsRewardBaitRecovery");
                onClose(onCloseByRecovery);
            }
        });
    }

    // 광고 종료 후 미끼 복구. 
    private void onCloseByRecovery()
    {
        // Restores the size saved in initialize, so the toast below reports the recovered grade.
        NonMonoSingleton<User>.instance.userStatus.eBaitSize = m_sizeType;
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgPopDisappearEffect());
        MonoSingleton<SoundManager>.instance.play(eResource.SeFishFlap, SoundType.SE);
        MonoSingleton<GameUIManager>.instance.openToastWindow(StringHelper.get(eString.SuccessUpgradeBaitGrade, eStringGrade.get((int)NonMonoSingleton<User>.instance.userStatus.eBaitSize)));
    }
}
