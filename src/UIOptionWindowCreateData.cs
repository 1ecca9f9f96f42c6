/*
 * Create data for the option window. It adds nothing to the options of UIGameWindowCreateData.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIOptionWindowCreateData : UIGameWindowCreateData
{
}
