/*
 * Fishing action button that switches between a casting button, a reeling button, or neither, and
 * toggles a particle effect. Its visibility depends on the intro tutorial: initialize and
 * setActive both keep the whole object hidden until that tutorial is complete, whatever value is
 * requested. initialize starts it in casting mode.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using NLib;
using Console = NLib.Console;

public class UIPlayFishingButton : UITouchPanel
{
    public enum Mode
    {
        None,
        Casting,
        Reeling
    }

    [SerializeField] private Button m_btnCasting;
    [SerializeField] private Button m_btnReeling;
    [SerializeField] private ParticleSystem m_objEffect;

    private void Awake()
    {
        Console.assert(m_btnCasting != null);
        Console.assert(m_btnReeling != null);
        Console.assert(m_objEffect != null);
    }

    public override void initialize()
    {
        base.initialize();
        setMode(Mode.Casting);
        
        // Once the tutorial is complete, initialize explicitly shows the object, so an earlier
        // hidden state does not carry over.
        if (User.instance.userTutorial.isCompleted(TutorialManager.IntroTutorialId) == false)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 낚시 버튼 전체 활성화/비활성화 합니다.
    /// </summary>
    /// <param name="active"></param>
    /// <returns></returns>
    public void setActive(bool active)
    {
        if (User.instance.userTutorial.isCompleted(TutorialManager.IntroTutorialId) == false)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 이펙트 활성화를 설정합니다
    /// </summary>
    /// <param name="active"></param>
    public void setActiveEffect(bool active)
    {
        m_objEffect.gameObject.SetActive(active);
    }
    
    /// <summary>
    /// 모드를 바꿉니다.
    /// </summary>
    /// <param name="mode"></param>
    public void setMode(Mode mode)
    {
        // Each mode shows at most one of the two buttons; None hides both, and an unlisted value
        // changes nothing.
        switch (mode)
        {
            case Mode.None:
                m_btnCasting.gameObject.SetActive(false);
                m_btnReeling.gameObject.SetActive(false);
                break;

            case Mode.Casting:
                m_btnCasting.gameObject.SetActive(true);
                m_btnReeling.gameObject.SetActive(false);
                break;

            case Mode.Reeling:
                m_btnCasting.gameObject.SetActive(false);
                m_btnReeling.gameObject.SetActive(true);
                break;

            default:
                break;
        }
    }
}
