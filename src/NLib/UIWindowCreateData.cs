namespace NLib
{
    /// <summary>
    /// Base of every window's create data; each window reads its own subclass in initialize.
    /// </summary>
    public class UIWindowCreateData
    {
    }
}
