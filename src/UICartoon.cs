using NLib;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Intro cartoon. It can be skipped by button or Escape, then hands off to the Intro play state.
/// </summary>
public class UICartoon : UIPanel
{
    [SerializeField] Image m_imgPanel;
    [SerializeField] Button m_btnSkip;
    [SerializeField] GameObject m_objCutContent;
    [SerializeField] RectTransform m_rectTopBlock;
    [SerializeField] RectTransform m_rectBottomBlock;

    void Awake()
    {
        Console.assert(m_imgPanel != null);
        Console.assert(m_btnSkip != null);
        Console.assert(m_objCutContent != null);
        Console.assert(m_rectTopBlock != null);
        Console.assert(m_rectBottomBlock != null);

        float width = Screen.width;
        float height = Screen.height;
        float ratio = height / width;
        // For screens with height/width >= 0.6, e.g. 1080/1920 = 0.5625 does not qualify but
        // 1536/2048 = 0.75 does, both letterbox bars move 60 units inward.
        if(0.6f <= ratio)
        {
            Vector2 topBlockPos = m_rectTopBlock.anchoredPosition;
            Vector2 bottomBlockPos = m_rectBottomBlock.anchoredPosition;
            topBlockPos.y -= 60f;
            bottomBlockPos.y += 60f;
            m_rectTopBlock.anchoredPosition = topBlockPos;
            m_rectBottomBlock.anchoredPosition = bottomBlockPos;
        }
        StartCoroutine(coEscapeDelay());
    }
    public void onSkip()
    {
        // Marks the cartoon as seen before the fades, so skipping counts as viewing.
        User.instance.userInfo.isShowCartoon = true;
        // Blocks repeat clicks and Escape during the two 1 s fades.
        m_btnSkip.interactable = false;
        MonoSingleton<SoundManager>.instance.stop(eResource.BgmCartoon, 1f);
        // SetUpdate(true) runs the fades on unscaled time. The panel fades to opaque, the cut
        // content is hidden, it fades back out, and then the state change and destroy happen.
        m_imgPanel.DOFade(1f, 1f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() => {
            m_objCutContent.SetActive(false);
            m_imgPanel.DOFade(0f, 1f).SetUpdate(true).SetEase(Ease.Linear).OnComplete(() => {
                MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetPlayState(PlayStateMachine.eCase.Intro));
                Destroy(gameObject);
            });
        });
    }
    IEnumerator coEscapeDelay()
    {
        // Escape is ignored for the first 2 real seconds.
        yield return new WaitForSecondsRealtime(2f);
        while(true)
        {
            if(m_btnSkip.interactable && Input.GetKeyUp(KeyCode.Escape))
            {
                onSkip();
                break;
            }
            yield return null;
        }
    }

}
