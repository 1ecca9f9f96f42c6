// Stand-in for the device's haptics: the vibration is logged.
using NLib;

public static class VibrationManager
{
    public static void triggerLightImpact()
    {
        Console.trace("Vibration stand-in: light impact");
    }
}
