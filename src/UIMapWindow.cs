/*
 * Map window with no behavior of its own. initialize and onClose defer to UIGameWindow, refresh is
 * empty, and Dispose calls the base only when disposing is true.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UIMapWindow : UIGameWindow
{    
    private void Awake()
    {
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);
    }

    public override void refresh()
    {
    }

    public override void onClose()
    {
        base.onClose();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            base.Dispose(disposing);
        }
    }
}
