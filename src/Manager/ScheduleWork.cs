using System;

/// <summary>
/// A timed work on real time (DateTime.Now): it runs from start for duration, then its callback
/// gets its key. A loop work starts over at its end.
/// </summary>
public class ScheduleWork
{
    private readonly int m_key;
    private DateTime m_start;
    private readonly TimeSpan m_duration;
    private readonly Action<int> m_callback;
    private readonly bool m_isLoop;

    public ScheduleWork(int key, DateTime start, TimeSpan duration, Action<int> callback, bool isLoop)
    {
        m_key = key;
        m_start = start;
        m_duration = duration;
        m_callback = callback;
        m_isLoop = isLoop;
    }

    public int key
        => m_key;

    public DateTime endTime
        => m_start + m_duration;

    public bool isLoop
        => m_isLoop;

    /// <summary>
    /// Progress from 0 at the start to 1 at the end.
    /// </summary>
    public float Evaluate
    {
        get
        {
            if (m_duration <= TimeSpan.Zero)
            {
                return 1f;
            }
            double progress = (DateTime.Now - m_start).TotalSeconds / m_duration.TotalSeconds;
            return (float)Math.Clamp(progress, 0.0, 1.0);
        }
    }

    public TimeSpan RemainingTime
    {
        get
        {
            TimeSpan remaining = endTime - DateTime.Now;
            return remaining < TimeSpan.Zero ? TimeSpan.Zero : remaining;
        }
    }

    public bool IsEnd
        => endTime <= DateTime.Now;

    public void restart(DateTime start)
    {
        m_start = start;
    }

    public void invokeCallback()
    {
        if (m_callback != null)
        {
            m_callback(m_key);
        }
    }
}
