/// <summary>
/// Sound kinds BGM and SE, valued 0 and 1 in that order.
/// </summary>
public enum SoundType
{
    BGM,
    SE,
}
