/*
 * Scene UI that adds nothing beyond the base UIScene initialization.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using NLib;


public class UILoadDataScene : NLib.UIScene
{
    public override void initialize()
    {
        base.initialize();
    }
}
