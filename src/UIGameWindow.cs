/*
 * Base for game windows that adds fade tweens, optional background blur, a touch-to-close block
 * and handling of the window that was open before. initialize reads the create data, asks for
 * blur, hides the main panel and fades this window in. It then either closes the previous window
 * at once (main windows) or fades it down. Closing goes through fadeClose, which fades the
 * previous window back in, turns blur off unless that window still needs it, and shows the main
 * panel again when at most one window is counted. The base close runs only after the fade-out
 * finishes.
 */
using NLib;
using System;
using UnityEngine;

/// <summary>
/// Options read once by UIGameWindow.initialize. Touch-to-close and fade default to on.
/// </summary>
public class UIGameWindowCreateData : UIWindowCreateData
{
    public bool useBlockTouchToClose = true;
    public bool useFade = true;
    public bool useBlur;
    public bool isMainWindow;
    public bool useBlockEscapeKey;
    /// <summary>
    /// The window open beneath this one. It is faded down or closed when this one opens, and faded
    /// back in when this one closes.
    /// </summary>
    public UIGameWindow prevWindow;
    public Action closeCallback;
}

public class UIGameWindow : UIWindow
{
    [SerializeField]
    protected GameObject m_screenBlock;
    [SerializeField]
    protected UIWindowBlock m_windowBlock;
    [SerializeField]
    protected RectTransform m_windowTransform;
    protected UIGameWindow m_prevWindow;
    /// <summary>
    /// True while this window's own fade runs. fadeOpen and fadeClose return early while it is set.
    /// </summary>
    protected bool m_isWindowTwenning;
    /// <summary>
    /// Guards the previous window's fade, so fadeActivePrevWindow and fadeDeactivePrevWindow never
    /// start a second tween while one is running.
    /// </summary>
    protected bool m_isPrevWindowTwenning;
    private bool m_useBlur;
    private bool m_useFade;
    private bool m_isMainWindow;
    /// <summary>
    /// Set when fadeClose starts, so later close requests do nothing.
    /// </summary>
    private bool m_isClosed;
    private bool m_useBlockEscapeKey;

    public bool isWindowTwenning
        => m_isWindowTwenning;

    public bool isPrevWindowTwenning
        => m_isPrevWindowTwenning;

    public bool isMainWindow
        => m_isMainWindow;

    public bool useBlur
        => m_useBlur;

    public bool useFade
        => m_useFade;

    public bool useBlockEscapeKey
        => m_useBlockEscapeKey;

    private void Awake()
    {
        NLib.Console.assert(m_windowTransform != null);
        NLib.Console.assert(m_screenBlock != null);

        // The screen block starts hidden and is shown only while this window fades.
        m_screenBlock.SetActive(false);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIGameWindowCreateData windowCreateData = createData as UIGameWindowCreateData;
        m_prevWindow = windowCreateData.prevWindow;
        m_useFade = windowCreateData.useFade;
        m_useBlur = windowCreateData.useBlur;
        m_isMainWindow = windowCreateData.isMainWindow;
        m_useBlockEscapeKey = windowCreateData.useBlockEscapeKey;

        // Touch-to-close needs both the flag and an assigned block, because m_windowBlock is not
        // asserted like the other fields.
        if (windowCreateData.useBlockTouchToClose && m_windowBlock != null)
        {
            m_windowBlock.setOnClick(onClose);
        }

        // Blur is requested only when it is not already on. With a previous window, that is only
        // if the previous window does not use blur. With no previous window, it is always
        // requested.
        if (m_useBlur)
        {
            if (m_prevWindow != null)
            {
                if (!m_prevWindow.useBlur)
                {
                    MsgSetActiveBlur msg = new MsgSetActiveBlur(true);
                    GameMsgManager.instance.addMsg(msg);
                }
            }
            else
            {
                MsgSetActiveBlur msg = new MsgSetActiveBlur(true);
                GameMsgManager.instance.addMsg(msg);
            }
        }

        GameMsgManager.instance.addMsg(new MsgUISetActiveMainPanel(false, false));

        if (m_useFade)
        {
            fadeOpen();
        }

        // A main window replaces the previous one by closing it at once with no fade. Any other
        // window keeps it but fades it down.
        if (m_isMainWindow)
        {
            if (m_prevWindow != null)
            {
                m_prevWindow.onCloseImmediate();
            }
        }
        else
        {
            fadeDeactivePrevWindow();
        }
    }

    public void fadeActivePrevWindow()
    {
        if (m_prevWindow == null)
        {
            return;
        }

        if (m_isPrevWindowTwenning)
        {
            return;
        }

        m_isPrevWindowTwenning = true;

        // Fades the previous window from 0.05 to 1 over 0.28 seconds. The start value matches the
        // value fadeDeactivePrevWindow leaves it at.
        TweenHelper.fadeCanvasGroup(m_prevWindow.gameObject, 0.05f, 1f
                                    , 0.28f, true, DG.Tweening.Ease.Linear
                                    , null, () =>
                                    {
                                        m_isPrevWindowTwenning = false;
                                    });
    }

    public void fadeDeactivePrevWindow()
    {
        if (m_prevWindow == null)
        {
            return;
        }

        if (m_isPrevWindowTwenning)
        {
            return;
        }

        m_isPrevWindowTwenning = true;

        TweenHelper.fadeCanvasGroup(m_prevWindow.gameObject, 1f, 0.05f
                                    , 0.28f, true, DG.Tweening.Ease.Linear
                                    , null, () =>
                                    {
                                        m_isPrevWindowTwenning = false;
                                    });
    }

    public override void onClose()
    {
        fadeClose(null);
    }

    public override void onClose(float delay)
    {
        fadeClose(null, delay);
    }

    public override void onClose(Action lastCallback, float delay = 0)
    {
        fadeClose(lastCallback, delay);
    }

    /// <summary>
    /// Closes by calling UIWindow.onClose directly, skipping the fadeClose path that the onClose
    /// overrides above use.
    /// </summary>
    public virtual void onCloseImmediate()
    {
        base.onClose(null, 0f);
    }

    public virtual void onCloseImmediate(float delay = 0)
    {
        base.onClose(null, 0f);
    }

    public virtual void onCloseImmediate(Action lastCallback, float delay = 0)
    {
        base.onClose(lastCallback);
    }

    private void fadeOpen()
    {
        if (m_isWindowTwenning)
        {
            return;
        }

        // The screen block is shown for the fade-in and hidden in the completion callback.
        // onFadeOpenDone runs only after that.
        m_screenBlock.SetActive(true);
        m_isWindowTwenning = true;

        TweenHelper.fadeCanvasGroup(gameObject, 0f, 1f
                                    , 0.3f, true, DG.Tweening.Ease.Linear
                                    , null, () =>
                                    {
                                        m_isWindowTwenning = false;
                                        m_screenBlock.SetActive(false);
                                        onFadeOpenDone();
                                    });
    }

    /// <summary>
    /// Hook for subclasses, called once the 0.3-second fade-in completes.
    /// </summary>
    protected virtual void onFadeOpenDone()
    {
    }

    private void fadeClose(Action lastCallback, float delay = 0)
    {
        // Only the first accepted request acts. A request that comes while the open fade still
        // runs returns before m_isClosed is set, so a later request can still close the window.
        if (!m_isClosed)
        {
            if (m_isWindowTwenning)
            {
                return;
            }

            m_screenBlock.SetActive(true);

            m_isClosed = true;

            // The previous window fades back in at the same time as this one fades out.
            fadeActivePrevWindow();

            m_isWindowTwenning = true;

            TweenHelper.fadeCanvasGroup(gameObject, 1f, 0f
                                        , 0.3f, true, DG.Tweening.Ease.Linear
                                        , null, () =>
                                        {
                                            m_isWindowTwenning = false;
                                            // The base close, with its callback and delay, runs
                                            // only after the 0.3-second fade-out ends. The delay
                                            // is therefore counted from the end of the fade.
                                            base.onClose(lastCallback, delay);
                                        });

            // The blur stays on while the previous window still uses it.
            if (m_useBlur && (m_prevWindow == null || !m_prevWindow.useBlur))
            {
                MsgSetActiveBlur msg = new MsgSetActiveBlur(false);
                GameMsgManager.instance.addMsg(msg);
            }

            // This check runs right away, before the fade-out ends and before the base close is
            // called.
            if (GameUIManager.instance.windowCount <= 1)
            {
                GameMsgManager.instance.addMsg(new MsgUISetActiveMainPanel(true, true));
            }
        }
    }
}
