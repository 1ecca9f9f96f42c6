using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The UI root of a scene; the scene calls initialize once its data is ready.
    /// </summary>
    public class UIScene : MonoBehaviour
    {
        /// <summary>
        /// Subclasses fill themselves in; the base has nothing to set up.
        /// </summary>
        public virtual void initialize()
        {
        }
    }
}
