/// <summary>
/// The fishing states: Idle (free to cast or move), Casting (the gauge fills while the button is
/// held), Sinking (the hook goes down to the cast depth), Reeling (a held button brings it up) and
/// Result (the success window is open until the hooked fish is respawned).
/// </summary>
public class FishingStateMachine
{
    public enum eCase
    {
        Idle,
        Casting,
        Sinking,
        Reeling,
        Result,
    }

    private eCase m_curCase = eCase.Idle;

    public eCase curCase { get { return m_curCase; } }

    public void change(eCase next)
    {
        NLib.Console.trace("Fishing : " + m_curCase + " -> " + next);
        m_curCase = next;
    }
}
