using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using NLib;
using Console = NLib.Console;

/// <summary>
/// 바다에서 낚싯대로 캐스팅할때 사용되는 UI
/// </summary>
public class UIPlayCastingPowerGauge : MonoBehaviour
{
    [SerializeField] private RectTransform m_castingBg;
    [SerializeField] private Image m_imgGauge;
    [SerializeField] private CanvasGroup m_canvasGroup;
    private Coroutine m_coMoveCastingBar;

    private void Awake()
    {
        Console.assert(m_castingBg != null);
        Console.assert(m_imgGauge != null);
        Console.assert(m_canvasGroup != null);
    }

    /// <summary>
    /// 활성화
    /// </summary>
    /// <param name="active"></param>
    public void setAcitve(bool active)
    {
        // Each activation restarts the fill from zero.
        if (active == true)
        {
            this.gameObject.SetActive(true);
            m_coMoveCastingBar = StartCoroutine(coMoveCastingBar());
        }
        else
        {
            // Stopping also clears the fill, the pulse and the stored coroutine, so a later stop
            // will not stop a finished routine.
            reset();
            if (m_coMoveCastingBar != null)
            {
                StopCoroutine(m_coMoveCastingBar);
            }
            m_coMoveCastingBar = null;
        
            this.gameObject.SetActive(false);
        }
    }
    
    private IEnumerator coMoveCastingBar()
    {
        m_imgGauge.fillAmount = 0;
        while (m_imgGauge.fillAmount < 1)
        {
            // Fills at 1.2 per second, so a full bar takes about 0.83 s; the last frame can push
            // fillAmount past 1, which Image clamps.
            m_imgGauge.fillAmount += Time.deltaTime * 1.2f;
        
            yield return null;
        }

        // Once full, the gauge pulses between full and 0.3 alpha until the power is read or the
        // tweens are killed.
        m_canvasGroup.DOFade(0.3f, 0.35f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
    
    /// <summary>
    /// 캐스팅되는 파워를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public float getCastingPowerAndStop()
    {
        // Only valid after setAcitve(true); the returned value is in 0 to 1. The alpha is reset
        // here because the pulse loops forever.
        StopCoroutine(m_coMoveCastingBar);
        m_canvasGroup.DOKill();
        m_canvasGroup.alpha = 1;
        return m_imgGauge.fillAmount;
    }

    /// <summary>
    /// 초기화시킵니다.
    /// </summary>
    private void reset()
    {
        m_imgGauge.fillAmount = 0;
        m_canvasGroup.DOKill();
        m_canvasGroup.alpha = 1;
    }
}
