using System.Runtime.CompilerServices;
using UnityEngine;

namespace NLib
{
    /// <summary>
    /// The game's log. assert only logs an error when the condition is false; it never throws.
    /// </summary>
    public static class Console
    {
        public static void assert(bool condition, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            if (!condition)
            {
                Debug.LogError(string.Format("Assertion failed at {0}:{1}", System.IO.Path.GetFileName(file), line));
            }
        }

        public static void trace(string message)
        {
            Debug.Log(message);
        }

        public static void error(string message)
        {
            Debug.LogError(message);
        }
    }
}
