using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A running tutorial step: shows its message and completes on its trigger (TutorialManager
/// reports the cast, catch and move triggers; Wait completes itself after its time, in scaled
/// time, so a stopped time holds it).
/// </summary>
public class Tutorial : MonoBehaviour
{
    [SerializeField]
    private Text m_textMessage;
    private TutorialRow m_row;
    private float m_elapsed;
    private CanvasGroup m_canvasGroup;

    public int id { get { return m_row.id; } }
    public int nextId { get { return m_row.nextId; } }
    public eTutorialTrigger trigger { get { return m_row.trigger; } }
    protected TutorialRow row { get { return m_row; } }

    private void Awake()
    {
        Console.assert(m_textMessage != null);
    }

    public void initialize(TutorialRow row)
    {
        m_row = row;
        m_canvasGroup = GetComponent<CanvasGroup>();
        m_textMessage.text = row.message;
    }

    public void setCanvasAlpha(float alpha)
    {
        m_canvasGroup.alpha = alpha;
    }

    /// <summary>
    /// The skip button: asks whether to skip all the tutorials.
    /// </summary>
    public void onSkip()
    {
        GameUIManager.instance.openTutorialSkipWindow(new UIGameWindowCreateData());
    }

    protected virtual void Update()
    {
        if (m_row.trigger == eTutorialTrigger.Wait)
        {
            m_elapsed += Time.deltaTime;
            if (m_row.time <= m_elapsed)
            {
                NonMonoSingleton<TutorialManager>.instance.complete(this);
            }
        }
    }
}
