// Stand-in for the Unity engine, written for this project to run headless.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>A frame is a fixed step of 1/30 s unscaled; deltaTime = step * timeScale.</summary>
    public static class Time
    {
        internal static double s_time, s_unscaledTime;
        internal static int s_frameCount;
        static float s_deltaTime = Engine.step, s_timeScale = 1f;

        public static float deltaTime { get { return s_deltaTime; } }
        public static float unscaledDeltaTime { get { return Engine.step; } }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Math.Max(0f, value); } }

        internal static void advance()
        {
            s_frameCount++;
            s_deltaTime = Engine.step * s_timeScale;
            s_unscaledTime += Engine.step;
            s_time += s_deltaTime;
        }

        internal static void reset()
        {
            s_time = s_unscaledTime = 0;
            s_frameCount = 0;
            s_timeScale = 1f;
            s_deltaTime = Engine.step;
        }
    }

    /// <summary>
    /// Only Escape is defined in this stub; Unity's KeyCode lists every key, with Escape at the
    /// same value, 27.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    /// <summary>Keys are pressed by StandIn.pressKey; the mouse is set by the host.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }

        internal static void press(KeyCode key) { s_pressed.Add(key); }
        internal static void beginFrame() { s_up.Clear(); s_up.UnionWith(s_pressed); s_pressed.Clear(); }
        internal static void endFrame() { s_up.Clear(); }
        internal static void reset()
        {
            s_pressed.Clear(); s_up.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Screen size, set by the host.</summary>
    public static class Screen
    {
        /// <summary>
        /// Settable in this stub; in Unity, Screen.width and height are read-only and report the
        /// actual display size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        internal static void reset() { width = 1920; height = 1080; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static readonly string s_defaultPath = Path.Combine(Path.GetTempPath(), "standin-data");
        /// <summary>The save folder, set by the host.</summary>
        public static string persistentDataPath { get; set; } = s_defaultPath;
        /// <summary>
        /// Fixed to reachable in this stub, unlike Unity, which reports the device's current
        /// network state.
        /// </summary>
        public static NetworkReachability internetReachability { get; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        internal static void reset() { persistentDataPath = s_defaultPath; }
    }

    /// <summary>Log goes to standard output, errors to standard error; errors are kept in StandIn.errors.</summary>
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message)
        {
            System.Console.Error.WriteLine("Error: " + message);
            StandIn.errors.Add(message == null ? "null" : message.ToString());
        }
        public static void LogException(Exception exception)
        {
            System.Console.Error.WriteLine("Exception: " + exception);
            StandIn.errors.Add(exception.ToString());
        }
    }
}
