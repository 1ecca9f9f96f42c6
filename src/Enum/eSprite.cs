/// <summary>
/// Sprite keys for three icons, IconRod through IconFishLine, valued 0 to 2.
/// </summary>
public enum eSprite
{
    IconRod,
    IconReel,
    IconFishLine,
}
