using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One tab of a UITab. onClick is the handler the tab button calls.
    /// </summary>
    public class UITabItem : MonoBehaviour
    {
        private UITab m_tab;
        private bool m_isSelected;

        public UITab tab
            => m_tab;

        public bool isSelected
            => m_isSelected;

        public virtual void initialize(UITab tab)
        {
            m_tab = tab;
        }

        /// <summary>
        /// Subclasses show the tab as selected or not after calling these.
        /// </summary>
        public virtual void select()
        {
            m_isSelected = true;
        }

        public virtual void unselect()
        {
            m_isSelected = false;
        }

        public void onClick()
        {
            Console.assert(m_tab != null);
            m_tab.select(this);
        }
    }
}
