using UnityEngine;

namespace NLib
{
    /// <summary>
    /// One live instance per type: the one found in the scene, or a new object kept across scene
    /// loads. A destroyed instance is replaced on the next access.
    /// </summary>
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T s_instance;

        /// <summary>
        /// True while the instance already made is alive; reading it never creates one.
        /// </summary>
        public static bool exists
            => s_instance != null;

        public static T instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = FindObjectOfType<T>();
                    if (s_instance == null)
                    {
                        GameObject obj = new GameObject(typeof(T).Name);
                        s_instance = obj.AddComponent<T>();
                        DontDestroyOnLoad(obj);
                    }
                }
                return s_instance;
            }
        }
    }
}
