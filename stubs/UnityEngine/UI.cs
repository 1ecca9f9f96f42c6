// Stand-in for the Unity engine, written for this project to run headless.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>A button's listeners: set in the scenes and prefabs, which are absent, or by AddListener.</summary>
    public class UnityEvent
    {
        private readonly System.Collections.Generic.List<System.Action> m_listeners = new System.Collections.Generic.List<System.Action>();

        public void AddListener(System.Action call) { m_listeners.Add(call); }

        public void Invoke() { foreach (System.Action call in m_listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }

    public class Text : Graphic
    {
        string m_text = "";
        public string text { get { return m_text; } set { m_text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        float m_fillAmount = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); } }
        /// <summary>Sizes the rect to the sprite's size (placeholder sprites are 100 x 100).</summary>
        public void SetNativeSize() { if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(100f, 100f); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }
}
