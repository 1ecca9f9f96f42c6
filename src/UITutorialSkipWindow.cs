/*
 * Tutorial skip prompt that hides the current tutorial's canvas and stops game time while open,
 * then restores both on close.
 */
using NLib;
using UnityEngine;

public class UITutorialSkipWindow : UIGameWindow
{
    /// <summary>
    /// True when time was already stopped on open; closing then leaves it stopped instead of
    /// setting the scale back to 1.
    /// </summary>
    private bool mIsPrevTimeStop = false;

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var tutorial = NonMonoSingleton<TutorialManager>.instance.current;
        if (null != tutorial)
        {
            tutorial.setCanvasAlpha(0);
        }

        if (Time.timeScale <= 0)
        {
            mIsPrevTimeStop = true;
        }
        else
        {
            Time.timeScale = 0;
        }
    }

    public void onSkip()
    {
        NonMonoSingleton<TutorialManager>.instance.skipAll();
        // After every tutorial is skipped, the manager is disposed, and the window closes through
        // the restoring onClose below.
        NonMonoSingleton<TutorialManager>.instance.Dispose();

        onClose();
    }

    public override void onClose()
    {
        var tutorial = NonMonoSingleton<TutorialManager>.instance.current;
        if (null != tutorial)
        {
            tutorial.setCanvasAlpha(1);
        }

        if (!mIsPrevTimeStop)
        {
            Time.timeScale = 1;
        }

        base.onClose();
    }
}
