using UnityEngine;
using NLib;

/// <summary>
/// Empty: the start scene has no behaviour beyond UIScene.
/// </summary>
public class UIStartScene : UIScene
{

}
