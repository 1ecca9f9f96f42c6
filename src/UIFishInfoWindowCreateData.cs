/*
 * Creation data passing one table id to the window opened with it.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIFishInfoWindowCreateData : UIGameWindowCreateData
{
    public int tableId;
}
