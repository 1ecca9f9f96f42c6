/// <summary>
/// Shows or hides the scene's main panel (the HUD), with or without its fade.
/// </summary>
public class MsgUISetActiveMainPanel : GameMsg
{
    public readonly bool active;
    public readonly bool isFade;

    public MsgUISetActiveMainPanel(bool active, bool isFade = false)
    {
        this.active = active;
        this.isFade = isFade;
    }
}
