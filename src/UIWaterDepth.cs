using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIWaterDepth : UIPanel
{
	[SerializeField] Text m_textWaterDepth;

	void Awake()
	{
		Console.assert(m_textWaterDepth != null);
	}

	/// <summary>
	/// The depth is cast to int, so it is truncated and the "0.#" format never shows a decimal. For
	/// example, 12.9 shows as 12 plus the unit. English uses yards and other languages use meters.
	/// </summary>
	public void setDepth(float depth)
	{
        if (GameSettings.instance.app.language == eLanguage.En)
        {
            m_textWaterDepth.text = string.Format("{0:0.#}{1}", (int)(depth), eStringDistance.Yard);
        }
        else
        {
            m_textWaterDepth.text = string.Format("{0:0.#}{1}", (int)(depth), eStringDistance.Meter);
        }
	}
	public void setActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
