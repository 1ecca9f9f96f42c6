using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The UI root of a scene; the scene calls initialize once its data is ready.
    /// </summary>
    public class UIScene : MonoBehaviour
    {
        private bool m_isInitialized;

        public bool isInitialized
            => m_isInitialized;

        public virtual void initialize()
        {
            m_isInitialized = true;
        }
    }
}
