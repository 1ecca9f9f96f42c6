/*
 * Scene UI whose initialize only runs the base UIScene setup.
 */
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using NLib;

public class UILoadMapScene : NLib.UIScene
{
    public override void initialize()
    {
        base.initialize();
    }
}
