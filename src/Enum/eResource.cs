/// <summary>
/// Resource keys BgmCartoon, SeFishFlap and SeUpgrade, valued 0 to 2.
/// </summary>
public enum eResource
{
    BgmCartoon,
    SeFishFlap,
    SeUpgrade,
}
