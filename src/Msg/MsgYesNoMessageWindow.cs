using System;

/// <summary>
/// Asks GameMsgManager to open the yes/no message window with these texts and callbacks.
/// </summary>
public class MsgYesNoMessageWindow : GameMsg
{
    public readonly string desc;
    public readonly Action yesCallback;
    public readonly Action noCallback;
    public readonly Action closeCallback;

    public MsgYesNoMessageWindow(string desc, Action yesCallback, Action noCallback, Action closeCallback)
    {
        this.desc = desc;
        this.yesCallback = yesCallback;
        this.noCallback = noCallback;
        this.closeCallback = closeCallback;
    }
}
