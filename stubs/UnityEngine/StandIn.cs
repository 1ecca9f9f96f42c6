// Stand-in for the Unity engine, written for this project to run headless.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in only: what the host and the tests call to drive the engine.</summary>
    public static class StandIn
    {
        /// <summary>Messages of Debug.LogError / LogException (including exceptions thrown by scripts) since reset.</summary>
        public static readonly List<string> errors = new List<string>();

        /// <summary>Destroys every object (no callbacks), time 0, timeScale 1, input, screen and paths back to defaults.</summary>
        public static void reset()
        {
            Engine.reset();
            Time.reset();
            Input.reset();
            Screen.reset();
            Application.reset();
            errors.Clear();
        }

        /// <summary>One frame of 1/30 s unscaled: Start, Update, coroutines, then end-of-frame destruction and scene load.</summary>
        public static void frame() { Engine.frame(); }

        public static void frames(int count) { for (int i = 0; i < count; i++) Engine.frame(); }

        /// <summary>Runs frames until that much unscaled time has passed.</summary>
        public static void seconds(float unscaledSeconds)
        {
            double end = Time.s_unscaledTime + unscaledSeconds - 1e-6;
            while (Time.s_unscaledTime < end) Engine.frame();
        }

        /// <summary>Texts of active Text/TextMesh components and "[Name]" of each active window, in hierarchy order.</summary>
        public static List<string> screen() { return Engine.screen(); }

        /// <summary>Input.GetKeyUp(key) is true during the next frame.</summary>
        public static void pressKey(KeyCode key) { Input.press(key); }
    }
}
