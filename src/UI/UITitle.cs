using UnityEngine;

/// <summary>
/// The game's title art on the play screen; the scene only holds a reference to it.
/// </summary>
public class UITitle : MonoBehaviour
{
}
