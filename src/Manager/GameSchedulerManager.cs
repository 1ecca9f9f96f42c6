using System;
using System.Collections.Generic;
using NLib;

/// <summary>
/// Timed works by kind and key on real time. Each frame, works whose time is up leave their
/// scheduler (loop works start over) and then get their callback. Shop works (ad cooldowns) are
/// saved in the user's save (UserShopFreeGold) and restored at start.
/// </summary>
public class GameSchedulerManager : MonoSingleton<GameSchedulerManager>
{
    private readonly Dictionary<int, Scheduler> m_schedulers = createSchedulers();

    private static Dictionary<int, Scheduler> createSchedulers()
    {
        Dictionary<int, Scheduler> schedulers = new Dictionary<int, Scheduler>();
        foreach (eSchedulerType type in Enum.GetValues(typeof(eSchedulerType)))
        {
            schedulers.Add((int)type, new Scheduler());
        }
        return schedulers;
    }

    private void Update()
    {
        List<ScheduleWork> ended = new List<ScheduleWork>();
        // Every ended work leaves first, so a callback may create a new work under the same key.
        foreach (Scheduler scheduler in m_schedulers.Values)
        {
            scheduler.takeEndedWorks(ended);
        }

        for (int i = 0; i < ended.Count; i++)
        {
            ended[i].invokeCallback();
        }
    }

    public Scheduler GetScheduler(int type)
    {
        Scheduler scheduler;
        m_schedulers.TryGetValue(type, out scheduler);
        return scheduler;
    }

    public ScheduleWork GetScheduleWork(int type, int key)
    {
        Scheduler scheduler = GetScheduler(type);
        return scheduler != null ? scheduler.GetScheduleWork(key) : null;
    }

    public ScheduleWork GetScheduleWork(eSchedulerType type, int key)
    {
        return GetScheduleWork((int)type, key);
    }

    /// <summary>
    /// Starts a work of the kind under key, replacing one already there. The callback gets the
    /// key when the work ends; a loop work then starts over.
    /// </summary>
    public ScheduleWork CreateScheduler(int type, int key, DateTime start, TimeSpan duration, Action<int> callback, bool isLoop = false)
    {
        ScheduleWork work = new ScheduleWork(key, start, duration, callback, isLoop);
        GetScheduler(type).addWork(work);
        // Every shop cooldown survives a restart, the carry window's too.
        if (type == (int)eSchedulerType.Shop)
        {
            saveShopScheduler();
        }
        return work;
    }

    public ScheduleWork CreateScheduler(eSchedulerType type, int key, DateTime start, TimeSpan duration, Action<int> callback, bool isLoop = false)
    {
        return CreateScheduler((int)type, key, start, duration, callback, isLoop);
    }

    public void saveShopScheduler()
    {
        Dictionary<int, DateTime> endTimes = new Dictionary<int, DateTime>();
        Dictionary<int, ScheduleWork>.Enumerator enumerator = GetScheduler((int)eSchedulerType.Shop).getEnumerator();
        while (enumerator.MoveNext())
        {
            endTimes.Add(enumerator.Current.Key, enumerator.Current.Value.endTime);
        }
        User.instance.userShopFreeGold.setEndTimes(endTimes);
    }

    /// <summary>
    /// Brings back the saved Shop works that are still running (their callbacks were not saved).
    /// </summary>
    public void restoreShopScheduler()
    {
        Dictionary<int, DateTime>.Enumerator enumerator = User.instance.userShopFreeGold.getEnumerator();
        while (enumerator.MoveNext())
        {
            DateTime now = DateTime.Now;
            if (now < enumerator.Current.Value)
            {
                CreateScheduler(eSchedulerType.Shop, enumerator.Current.Key, now, enumerator.Current.Value - now, null);
            }
        }
    }
}
