using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A part of a scene's UI. Subclasses fill themselves in initialize and redraw in refresh.
    /// </summary>
    public class UIPanel : MonoBehaviour
    {
        private bool m_isInitialized;

        public virtual void initialize()
        {
            m_isInitialized = true;
        }

        /// <summary>
        /// Redrawing a panel that was never initialized is a caller's mistake; it is logged.
        /// </summary>
        public virtual void refresh()
        {
            Console.assert(m_isInitialized);
        }
    }
}
