using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A step that waits for a click on the object with its tag in the top window; its onClick passes
/// the click to the target's button. A target whose window closes first stops the step.
/// </summary>
public class ClickTutorial : Tutorial
{
    private GameObject m_target;
    private bool m_isTargetFound;

    protected override void Update()
    {
        if (false == m_isTargetFound)
        {
            m_target = findTarget();
            m_isTargetFound = m_target != null;
        }
        else if (m_target == null || false == m_target.activeInHierarchy)
        {
            // The target's window closed before the click.
            NonMonoSingleton<TutorialManager>.instance.stop(this);
        }
    }

    /// <summary>
    /// The tagged objects (upgrade buttons, the net's first fish) are in the top window.
    /// </summary>
    private GameObject findTarget()
    {
        UIWindow window = GameUIManager.instance.topWindow;
        if (window == null)
        {
            return null;
        }
        Transform[] transforms = window.gameObject.GetComponentsInChildren<Transform>(false);
        for (int i = 0; i < transforms.Length; ++i)
        {
            if (transforms[i].gameObject.tag == row.tag)
            {
                return transforms[i].gameObject;
            }
        }
        return null;
    }

    public void onClick()
    {
        if (m_target == null)
        {
            return;
        }
        Button button = m_target.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.Invoke();
        }
        NonMonoSingleton<TutorialManager>.instance.complete(this);
    }
}
