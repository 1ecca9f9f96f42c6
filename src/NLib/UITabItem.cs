using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One tab of a UITab. onClick is the handler the tab button calls.
    /// </summary>
    public class UITabItem : MonoBehaviour
    {
        private UITab m_tab;

        public UITab tab
            => m_tab;

        public virtual void initialize(UITab tab)
        {
            m_tab = tab;
        }

        /// <summary>
        /// Hooks for subclasses to show the tab as selected or not.
        /// </summary>
        public virtual void select()
        {
        }

        public virtual void unselect()
        {
        }

        public void onClick()
        {
            Console.assert(m_tab != null);
            m_tab.select(this);
        }
    }
}
