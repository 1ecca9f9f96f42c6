namespace NLib.Constants
{
    /// <summary>
    /// Where a window's prefab lives: "UI/Window/{Name}/{Name}".
    /// </summary>
    public static class WindowPath
    {
        public static string get(string windowName)
        {
            return string.Format("UI/Window/{0}/{0}", windowName);
        }
    }
}
