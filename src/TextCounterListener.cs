using UnityEngine;
using UnityEngine.UI;
using NLib;

/// <summary>
/// Registers itself on Awake with the manager under its concrete type name, and leaves it on
/// OnDestroy. It expects a Text component on the same object.
/// </summary>
public abstract class TextCounterListener : MonoBehaviour
{
	protected Text m_text;

	void Awake()
	{
		m_text = GetComponent<Text>();
		Console.assert(m_text != null);
        MonoSingleton<TextCounterManager>.instance.addListener(this);
	}

	void OnDestroy()
	{
        // A manager already gone holds no handler, and reading instance here would make a new one.
        if (MonoSingleton<TextCounterManager>.exists)
        {
            MonoSingleton<TextCounterManager>.instance.removeListener(this);
        }
	}

    public virtual void setCount(float count)
    {
        m_text.text = count.ToString();
    }
}
