using System.Collections.Generic;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// Gathers its UITabItem children (inactive ones too) and keeps one selected. Without an
    /// earlier select, Start selects m_defaultIndex.
    /// </summary>
    public class UITab : MonoBehaviour
    {
        [SerializeField]
        private int m_defaultIndex = 0;

        private readonly List<UITabItem> m_items = new List<UITabItem>();
        private bool m_isGathered;

        /// <summary>
        /// The selected item's index, or -1 before any selection.
        /// </summary>
        public int selectedIndex
            => m_items.FindIndex(item => item.isSelected);

        protected void Start()
        {
            if (selectedIndex < 0)
            {
                select(m_defaultIndex);
            }
        }

        private void gatherItems()
        {
            if (m_isGathered)
            {
                return;
            }

            m_isGathered = true;
            GetComponentsInChildren<UITabItem>(true, m_items);
            for (int i = 0; i < m_items.Count; i++)
            {
                m_items[i].initialize(this);
            }
        }

        /// <summary>
        /// Selecting the tab already selected does nothing. The first selection unselects every
        /// other item; later ones unselect only the item that was selected.
        /// </summary>
        public void select(int index)
        {
            gatherItems();

            if (index < 0 || m_items.Count <= index)
            {
                Console.error(string.Format("{0}: no tab {1} of {2}", name, index, m_items.Count));
                return;
            }

            int prevIndex = selectedIndex;
            if (index == prevIndex)
            {
                return;
            }

            for (int i = 0; i < m_items.Count; i++)
            {
                if (i != index && (prevIndex < 0 || i == prevIndex))
                {
                    m_items[i].unselect();
                }
            }

            m_items[index].select();
        }

        public void select(UITabItem item)
        {
            gatherItems();
            select(m_items.IndexOf(item));
        }
    }
}
