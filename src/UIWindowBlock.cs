/*
 * Blocking panel that hands pointer releases over it to a single callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIWindowBlock : MonoBehaviour, IPointerClickHandler, IPointerUpHandler
{
    bool m_isClicked = false;
    Action m_callback = null;

    void Awake()
    {
        // Turns on raycastTarget for an attached Image so the block receives pointer events.
        Image img = this.GetComponent<Image>();
        if (img != null)
        {
            img.raycastTarget = true;
        }
    }

    public void setOnClick(Action callback)
    {
        // Replaces any earlier callback; only one is kept.
        m_callback = callback;
    }

    /// <summary>
    /// There is no pointer-down handler here. This click handler is what makes Unity's input module
    /// choose this object as the press target, and the press target is the object that receives
    /// OnPointerUp.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_callback?.Invoke();
    }
}
