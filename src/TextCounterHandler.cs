using System.Collections;
using System.Collections.Generic;
using NLib;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Animates a number from start to end over a fixed time. It pushes each frame's value to every
/// listener registered under one type name.
/// </summary>
public class TextCounterHandler : System.IDisposable
{
    private Coroutine m_coroutine;
    private TextCounterManager m_textCounterMgr;
    private List<TextCounterListener> m_listeners = new List<TextCounterListener>();
    private float m_sumDelta;
    private float m_countTime = 0.5f;

    public TextCounterHandler(TextCounterManager textCounterMgr)
    {
        m_textCounterMgr = textCounterMgr;
    }
    public void addListener(TextCounterListener listener)
    {
        if (false == m_listeners.Contains(listener))
        {
            m_listeners.Add(listener);
        }
    }
    public void removeListener(TextCounterListener listener)
    {
        if (m_listeners.Contains(listener))
        {
            m_listeners.Remove(listener);
        }
    }
    public void run(long start, long end)
    {
        // Only one count runs per handler. A new run cancels the previous one.
        if (null != m_coroutine)
        {
            stop();
        }
        m_coroutine = m_textCounterMgr.StartCoroutine(coCount(start, end));
    }
    public void stop()
    {
        if (null != m_coroutine)
        {
            m_textCounterMgr.StopCoroutine(m_coroutine);
        }
    }

    private IEnumerator coCount(long start, long end)
    {
        m_sumDelta = 0f;
        float count = start;
        // Uses exact float equality: the loop ends once Lerp reaches t >= 1, which returns end
        // exactly, after about 0.5 s.
        while (count != end)
        {
            // Unscaled time keeps the count moving while the game is paused with timeScale 0.
            m_sumDelta += Time.unscaledDeltaTime;
            // Lerps from the current value, not from start, so it eases out. For example, start 0,
            // end 100: once the summed time reaches 0.5 s, t = 1 and the count lands on 100.
            count = Mathf.Lerp(count, end, m_sumDelta / m_countTime);
            for (int i = 0; i < m_listeners.Count; i++)
            {
                // Skips listeners whose objects have been destroyed.
                if (null != m_listeners[i])
                {
                    m_listeners[i].setCount(count);
                }
            }
            yield return null;
        }
        m_coroutine = null;
    }

    public void Dispose()
    {
        m_coroutine = null;
        m_sumDelta = 0f;
        m_listeners.Clear();
    }
}
