/// <summary>
/// Message telling PlayScene to show or hide its blur object.
/// </summary>
public class MsgSetActiveBlur : GameMsg
{
    public readonly bool active;

    public MsgSetActiveBlur(bool active)
    {
        this.active = active;
    }
}
