using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIStringTableApplyer : MonoBehaviour
{
    [SerializeField] int m_stringId;

    void Start()
    {
        applyString();
    }

    void applyString()
    {
        Text text = GetComponent<Text>();
        Console.assert(null != text);
        text.text = StringHelper.get(m_stringId);
    }
}
