/// <summary>
/// Message telling PlayScene to change its play state machine to playState.
/// </summary>
public class MsgSetPlayState : GameMsg
{
    public readonly PlayStateMachine.eCase playState;

    public MsgSetPlayState(PlayStateMachine.eCase playState)
    {
        this.playState = playState;
    }
}
