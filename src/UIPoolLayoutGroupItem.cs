/// <summary>
/// Adds nothing to GameBasePool; it exists only as a distinct pool type.
/// </summary>
public class UIPoolLayoutGroupItem : GameBasePool
{
}
