using UnityEngine;
using UnityEngine.UI;
using NLib;
using System.Collections;

/// <summary>
/// Turns UI pointer events into flags. isPointerDown and isPointerUp are true for a single frame;
/// isPointerDowned stays true while the pointer is held.
/// </summary>
public class UITouchPanel : UIPanel
{
    bool m_isPointerDown = false;
    bool m_isPointerUp = false;
    bool m_isPointerDowned = false;
    Coroutine m_coPointerDowned;

    public bool isPointerDown { get { return m_isPointerDown; } }
    public bool isPointerUp { get { return m_isPointerUp; } }
    public bool isPointerDowned{ get{return m_isPointerDowned; } }

    public void onPointerDown()
    {
        m_isPointerDown = true;
        m_isPointerUp = false;
        m_isPointerDowned = true;
        Console.trace("PointerDown : " + m_isPointerDown);
        m_coPointerDowned = StartCoroutine(coPointerDowned());
    }
    IEnumerator coPointerDowned()
    {
        // Waits one frame so readers see the down edge exactly once.
        yield return null;
        m_isPointerDown = false;
        m_isPointerUp = false;
        Console.trace("PointerDowned : " + m_isPointerDowned);
    }
    public void onPointerUp()
    {
        m_isPointerUp = true;
        m_isPointerDown = false;
        m_isPointerDowned = false;
        Console.trace("PointerUp : " + m_isPointerUp);
        // A down edge not yet cleared must not clear this up edge.
        if (m_coPointerDowned != null)
        {
            StopCoroutine(m_coPointerDowned);
        }
        StartCoroutine(coPoinetrUpEnd());
    }
    public IEnumerator coPoinetrUpEnd()
    {
        yield return null;
        // Clears every flag one frame after release, including isPointerDowned.
        reset();
    }
    public void reset()
    {
        m_isPointerUp = false;
        m_isPointerDown = false;
        m_isPointerDowned = false;
        // Stopping by name only affects coroutines started by name. Those started with an
        // IEnumerator are not stopped here.
        StopCoroutine("coPointerDowned");
    }
}
