/// <summary>
/// Asks once for a store review; it opens and closes as a plain game window.
/// </summary>
public class UIReviewWindow : UIGameWindow
{
}
