using UnityEngine;
using UnityEngine.UI;
using NLib;

public class GoldTextCounterListener : TextCounterListener
{
    public void OnEnable()
    {
        // When enabled, it shows the current gold at once, without waiting for a counter run.
        m_text.text = User.instance.userCurrency.gold.longComma();
    }

    public override void setCount(float count)
    {
        // Truncates the interpolated float to a whole number with comma grouping.
        m_text.text =((long)count).longComma();
    }

}
