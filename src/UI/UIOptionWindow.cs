/// <summary>
/// The options window; it opens and closes as a plain game window.
/// </summary>
public class UIOptionWindow : UIGameWindow
{
}
