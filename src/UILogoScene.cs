/*
 * Scene UI with no behaviour of its own past base initialization.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using NLib;

public class UILogoScene : NLib.UIScene
{
    public override void initialize()
    {
        base.initialize();
    }
}
