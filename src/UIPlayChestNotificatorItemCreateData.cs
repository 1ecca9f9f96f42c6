/*
 * Carries the chest uid and table id that a notificator item copies in its initialize.
 */
using UnityEngine;
using UnityEngine.UI;

using NLib;

public class UIPlayChestNotificatorItemCreateData : UILayoutGroupItemCreateData
{
    public int uid;
    public int tableId;
}
