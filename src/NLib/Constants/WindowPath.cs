namespace NLib.Constants
{
    /// <summary>
    /// Where a window's prefab lives: "UI/Window/{Name}/{Name}".
    /// </summary>
    public static class WindowPath
    {
        public const string format = "UI/Window/{0}/{0}";

        public static string get(string windowName)
        {
            return string.Format(format, windowName);
        }
    }
}
