using System.Collections.Generic;

/// <summary>
/// The works of one scheduler kind, by key (one work per key).
/// </summary>
public class Scheduler
{
    private readonly int m_type;
    private readonly Dictionary<int, ScheduleWork> m_works = new Dictionary<int, ScheduleWork>();

    public Scheduler(int type)
    {
        m_type = type;
    }

    public int type
        => m_type;

    public int GetScheduleWorkCount()
    {
        return m_works.Count;
    }

    public ScheduleWork GetScheduleWork(int key)
    {
        ScheduleWork work;
        m_works.TryGetValue(key, out work);
        return work;
    }

    public Dictionary<int, ScheduleWork>.Enumerator getEnumerator()
    {
        return m_works.GetEnumerator();
    }

    /// <summary>
    /// A work replaces the one already under its key.
    /// </summary>
    public void addWork(ScheduleWork work)
    {
        m_works[work.key] = work;
    }

    /// <summary>
    /// Removes the work only while it is still the one under its key.
    /// </summary>
    public void removeWork(ScheduleWork work)
    {
        ScheduleWork current;
        if (m_works.TryGetValue(work.key, out current) && current == work)
        {
            m_works.Remove(work.key);
        }
    }

    public void collectEndedWorks(List<ScheduleWork> result)
    {
        foreach (ScheduleWork work in m_works.Values)
        {
            if (work.IsEnd)
            {
                result.Add(work);
            }
        }
    }
}
