using System;

/// <summary>
/// A row of the Tutorial table: one step, its message, what completes it (an eTutorialTrigger
/// name; Wait lasts `time` seconds, Click waits for the object tagged `tag`) and the step after it
/// (0: the last).
/// </summary>
public class TutorialRow : GameTableRow
{
    public int nextId;
    public string trigger;
    public float time;
    public string tag;
    public string message;

    public eTutorialTrigger getTrigger()
    {
        return (eTutorialTrigger)Enum.Parse(typeof(eTutorialTrigger), trigger);
    }
}
