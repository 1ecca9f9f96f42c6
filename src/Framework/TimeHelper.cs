using System;

public static class TimeHelper
{
    /// <summary>
    /// Whole minutes and seconds, "MM:SS" (an hour and a half is "90:00"); a time past is "00:00".
    /// </summary>
    public static string timeSpan_MMSS(this TimeSpan ts)
    {
        if (ts < TimeSpan.Zero)
        {
            ts = TimeSpan.Zero;
        }
        return string.Format("{0:00}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
    }
}
