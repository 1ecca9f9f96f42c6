/*
 * Toast window that shows one icon. After the base toast setup, initialize looks the sprite up by
 * name through ResourceManager and assigns it to the image.
 */
using NLib;
using NLib.Constants;
using UnityEngine;
using UnityEngine.UI;

public class UIImageToastWindowCreateData : UIToastWindowCreateData
{
    public string spriteName;
}

public class UIImageToastWindow : UIToastWindow
{
    [SerializeField]
    private Image m_imgIcon;

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIImageToastWindowCreateData windowCreateData = createData as UIImageToastWindowCreateData;

        m_imgIcon.sprite = MonoSingleton<ResourceManager>.instance.getSprite(windowCreateData.spriteName);
    }
}
