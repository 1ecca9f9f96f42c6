public enum eSoundContext
{
    Default = 0,
    UI = 1,
}
