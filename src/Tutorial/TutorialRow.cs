/// <summary>
/// A step of the Tutorial table: its message, what completes it (Wait lasts `time` seconds, Click
/// waits for the object tagged `tag`) and the step after it (0: the last).
/// </summary>
public class TutorialRow : GameTableRow
{
    public int nextId;
    public eTutorialTrigger trigger;
    public float time;
    public string tag;
    public string message;
}
