/// <summary>
/// What completes a tutorial step (TutorialRow.trigger): its time passing (Wait), the first cast,
/// the first catch, the first move, or a click on the object with the row's tag (Click).
/// </summary>
public enum eTutorialTrigger
{
    Wait,
    Cast,
    Catch,
    Move,
    Click,
}
