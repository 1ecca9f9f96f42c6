using UnityEngine;
using Console = NLib.Console;

/// <summary>
/// An item of a UILayoutGroup. m_parent is the group that made it; onClick is the item button's
/// handler, which subclasses extend.
/// </summary>
public class UILayoutGroupItem : MonoBehaviour
{
    protected UILayoutGroup m_parent;
    protected UILayoutGroupItemCreateData m_createData;

    public void setParent(UILayoutGroup parent)
    {
        m_parent = parent;
    }

    public virtual void initialize(UILayoutGroupItemCreateData createData)
    {
        m_createData = createData;
    }

    /// <summary>
    /// Redrawing an item that was never initialized is a caller's mistake; it is logged.
    /// </summary>
    public virtual void refresh()
    {
        Console.assert(m_createData != null);
    }

    public virtual void onClick()
    {
        Console.trace(name + " clicked");
    }

    protected void OnDestroy()
    {
        Dispose(true);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            m_parent = null;
            m_createData = null;
        }
    }
}
