// Stand-in for the analytics service: events are logged, not sent.
using NLib;

public static class FirebaseAnalytics
{
    public static void logEvent(string name, string parameterName, string parameterValue)
    {
        Console.trace("Analytics stand-in: " + name + " " + parameterName + "=" + parameterValue);
    }
}
