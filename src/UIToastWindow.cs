/*
 * Short message window that closes itself after a delay counted in unscaled time, then runs the
 * caller's close callback.
 */
using System.Collections;
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIToastWindowCreateData : UIGameWindowCreateData
{
    public string desc;
    public float closeDelay = 1.0f;
}

public class UIToastWindow : UIGameWindow
{
    [SerializeField]
    protected Text m_desc = null;
    private System.Action m_closeCallback = null;
    [SerializeField]
    private float m_closeDelay = 1.0f;

    private void Awake()
    {
        Console.assert(m_desc != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIToastWindowCreateData data = createData as UIToastWindowCreateData;

        m_desc.text             = data.desc;
        m_closeDelay            = data.closeDelay;
        m_closeCallback         = data.closeCallback;

        // Without a fade, the countdown starts now. With a fade, onFadeOpenDone starts it instead,
        // so the delay counts from when the toast is fully shown.
        if (false == this.useFade)
        {
            StartCoroutine(coCloseDelay());
        }
    }

    protected override void onFadeOpenDone()
    {
        StartCoroutine(coCloseDelay());
    }

    IEnumerator coCloseDelay()
    {
        var sumDelta = 0.0f;
        while (sumDelta < m_closeDelay)
        {
            // Unscaled time keeps the countdown running while Time.timeScale is 0. A delay of 0 or
            // less skips the loop and closes in the same frame.
            sumDelta = sumDelta + Time.unscaledDeltaTime;
            yield return null;
        }

        onClose();
    }

    public override void onClose()
    {
        // Every parameterless close, timed or not, hands the stored callback to the base close.
        onClose(m_closeCallback);
    }
}
