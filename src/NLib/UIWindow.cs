using System;
using System.Collections;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// A window on GameUIManager's stack. Closing takes it off the stack, destroys it and then runs
    /// the last callback; a second close is ignored.
    /// </summary>
    public class UIWindow : MonoBehaviour
    {
        protected UIWindowCreateData m_createData;
        private bool m_isClosing;

        public virtual void initialize(UIWindowCreateData createData)
        {
            m_createData = createData;
            open();
        }

        protected virtual void open()
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Redrawing a window that was never initialized is a caller's mistake; it is logged.
        /// </summary>
        public virtual void refresh()
        {
            Console.assert(m_createData != null);
        }

        public virtual void onClose()
        {
            onClose(null, 0f);
        }

        public virtual void onClose(float delay)
        {
            onClose(null, delay);
        }

        /// <summary>
        /// The delay runs on unscaled time, so a window closes while the game is paused too.
        /// </summary>
        public virtual void onClose(Action lastCallback, float delay = 0)
        {
            if (m_isClosing)
            {
                return;
            }

            m_isClosing = true;

            if (0f < delay)
            {
                StartCoroutine(coClose(lastCallback, delay));
            }
            else
            {
                close(lastCallback);
            }
        }

        private IEnumerator coClose(Action lastCallback, float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            close(lastCallback);
        }

        private void close(Action lastCallback)
        {
            GameUIManager.instance.removeWindow(this);
            Destroy(gameObject);

            if (lastCallback != null)
            {
                lastCallback();
            }
        }

        protected void OnDestroy()
        {
            Dispose(true);
        }

        /// <summary>
        /// A window destroyed without closing (its scene was unloaded) still leaves the stack.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && MonoSingleton<GameUIManager>.exists)
            {
                GameUIManager.instance.removeWindow(this);
            }
            m_createData = null;
        }
    }
}
