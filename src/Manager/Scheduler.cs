using System.Collections.Generic;

/// <summary>
/// The works of one scheduler kind, by key (one work per key).
/// </summary>
public class Scheduler
{
    private readonly Dictionary<int, ScheduleWork> m_works = new Dictionary<int, ScheduleWork>();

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
    /// Adds the ended works to result and takes them out; a loop work starts over instead.
    /// </summary>
    public void takeEndedWorks(List<ScheduleWork> result)
    {
        int first = result.Count;
        foreach (ScheduleWork work in m_works.Values)
        {
            if (work.IsEnd)
            {
                result.Add(work);
            }
        }

        for (int i = first; i < result.Count; i++)
        {
            if (result[i].isLoop)
            {
                result[i].restart(result[i].endTime);
            }
            else
            {
                m_works.Remove(result[i].key);
            }
        }
    }
}
