using UnityEngine;
using UnityEngine.UI;
using NLib;

/// <summary>
/// Empty subclass. Its type name alone gives it its own counter handler in TextCounterManager.
/// </summary>
public class GoldCollectTextCounterListener : TextCounterListener
{

}
