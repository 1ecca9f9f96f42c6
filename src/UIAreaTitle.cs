using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIAreaTitle : MonoBehaviour
{
    [SerializeField] Text m_text;

    void Awake()
    {
        Console.assert(m_text != null);
    }

    /// <summary>
    /// Picks the title for the area. For Sea, it uses the current map's name string.
    /// </summary>
    public void run(eAreaType type)
    {
        if (eAreaType.Port == type)
        {
            m_text.text = StringHelper.get(eString.Port);           
        }
        else if (eAreaType.Sea == type)
        {
            var mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, User.instance.userMap.curMapId);
            m_text.text = StringHelper.get(mapRow.mapNameId);
        }
        else if (eAreaType.Aquarium == type)
        {
            m_text.text = StringHelper.get(eString.Aquarium);
        }

        // Toggling off then on restarts the object's OnEnable/animation even if it was already
        // showing.
        setActive(false);
        setActive(true);
    }
    public void setActive(bool active)
    {
        gameObject.SetActive(active);
    }
    /// <summary>
    /// Hides the title; it is meant to be called at the end of its animation.
    /// </summary>
    public void onEnd()
    {
        setActive(false);
    }
}
