using NLib;
using UnityEngine;

public class TextMeshStringTableApplyer : MonoBehaviour
{
    [SerializeField] int m_stringId;

    /// <summary>
    /// Done in Start, so the string table lookup runs after all Awake calls.
    /// </summary>
    void Start()
    {
        applyString();
    }

    void applyString()
    {
        TextMesh text = GetComponent<TextMesh>();
        Console.assert(null != text);
        text.text = StringHelper.get(m_stringId);
    }
}
