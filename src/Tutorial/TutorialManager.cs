using System.Collections.Generic;
using NLib;
using UnityEngine;

/// <summary>
/// Runs the Tutorial table's steps one at a time (others wait their turn); a completed step is
/// recorded and not run again unless forced, and the step after it runs.
/// </summary>
public class TutorialManager : NonMonoSingleton<TutorialManager>
{
    /// <summary>
    /// First step of the intro chain: 5 (fishing button) ... 300 (window buttons) ...
    /// Tutorial_SideScroll_End (moving).
    /// </summary>
    public const int IntroTutorialId = 5;
    public const int WindowButtonsTutorialId = 300;

    private Tutorial m_current;
    private List<int> m_waitingIds = new List<int>();

    /// <summary>
    /// The running step, or null.
    /// </summary>
    public Tutorial current { get { return m_current != null ? m_current : null; } }

    public bool isIntroCompleted()
    {
        UserTutorial userTutorial = User.instance.userTutorial;
        return userTutorial.isCompleted(IntroTutorialId)
            && userTutorial.isCompleted(WindowButtonsTutorialId)
            && userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End);
    }

    public void runTutorial(eTutorialKey key)
    {
        runTutorial((int)key, false);
    }

    public void runTutorial(int id, bool isForce)
    {
        int runId = isForce ? id : firstNotCompleted(id);
        if (runId == 0)
        {
            return;
        }
        if (current != null)
        {
            if (current.id != runId && false == m_waitingIds.Contains(runId))
            {
                m_waitingIds.Add(runId);
            }
            return;
        }

        TutorialRow row = getRow(runId);
        string name = row.trigger == eTutorialTrigger.Click ? nameof(ClickTutorial) : nameof(Tutorial);
        Tutorial tutorial = MonoSingleton<ResourceManager>.instance.instantiate<Tutorial>("UI/Tutorial/" + name, null);
        // The message stays over a scene change (Play to Aquarium and back).
        Object.DontDestroyOnLoad(tutorial.gameObject);
        tutorial.initialize(row);
        m_current = tutorial;
        Console.trace("Tutorial " + runId + " runs");
    }

    /// <summary>
    /// The cast, the catch and the move of the fishing play complete a step waiting for them.
    /// </summary>
    public void onTrigger(eTutorialTrigger trigger)
    {
        if (current != null && current.trigger == trigger)
        {
            complete(current);
        }
    }

    public void complete(Tutorial tutorial)
    {
        if (tutorial != current)
        {
            return;
        }
        User.instance.userTutorial.complete(tutorial.id);
        Object.Destroy(tutorial.gameObject);
        m_current = null;
        Console.trace("Tutorial " + tutorial.id + " completed");
        refreshPlayScene();
        runNext(tutorial.nextId);
    }

    /// <summary>
    /// Ends a step without completing it (its target went away); it runs again when asked.
    /// </summary>
    public void stop(Tutorial tutorial)
    {
        if (tutorial != current)
        {
            return;
        }
        Object.Destroy(tutorial.gameObject);
        m_current = null;
        Console.trace("Tutorial " + tutorial.id + " stopped");
        runNext(0);
    }

    private void runNext(int nextId)
    {
        // A waiting step goes first; the chain goes on after it.
        if (0 < m_waitingIds.Count)
        {
            int waitingId = m_waitingIds[0];
            m_waitingIds.RemoveAt(0);
            if (0 != nextId)
            {
                m_waitingIds.Add(nextId);
            }
            runTutorial(waitingId, false);
        }
        else if (0 != nextId)
        {
            runTutorial(nextId, false);
        }

        // A waiting step completed meanwhile is passed over.
        while (current == null && 0 < m_waitingIds.Count)
        {
            int waitingId = m_waitingIds[0];
            m_waitingIds.RemoveAt(0);
            runTutorial(waitingId, false);
        }
    }

    /// <summary>
    /// Records every step of the table as completed (the running one stays until Dispose).
    /// </summary>
    public void skipAll()
    {
        UserTutorial userTutorial = User.instance.userTutorial;
        var rows = NonMonoSingleton<GameTableManager>.instance.getTable<GameTable>(eTable.Tutorial).getEnumerator();
        while (rows.MoveNext())
        {
            userTutorial.complete(rows.Current.Key);
        }
        refreshPlayScene();
    }

    /// <summary>
    /// Ends the running step without completing it and drops the waiting ones.
    /// </summary>
    public void Dispose()
    {
        if (current != null)
        {
            Object.Destroy(current.gameObject);
        }
        m_current = null;
        m_waitingIds.Clear();
    }

    private int firstNotCompleted(int id)
    {
        UserTutorial userTutorial = User.instance.userTutorial;
        while (id != 0 && userTutorial.isCompleted(id))
        {
            id = getRow(id).nextId;
        }
        return id;
    }

    private static TutorialRow getRow(int id)
    {
        TutorialRow row = NonMonoSingleton<GameTableManager>.instance.getRow<TutorialRow>(eTable.Tutorial, id);
        Console.assert(row != null);
        return row;
    }

    private static void refreshPlayScene()
    {
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene))
        {
            playScene.fishingMgr.requestTutorialRefresh();
        }
    }
}
