using UnityEngine;

/// <summary>
/// The tip bubble over the play screen; the scene shows and hides its GameObject.
/// </summary>
public class UITipWordBubble : MonoBehaviour
{
}
