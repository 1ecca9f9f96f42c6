/// <summary>
/// The ids of the completed tutorials.
/// </summary>
public class UserTutorial : UserPart<UserTutorialData.Data>
{
    public UserTutorial() : base(eUserDataKey.Tutorial)
    {
    }

    public bool isCompleted(int id)
    {
        return m_data.completedIds.Contains(id);
    }

    /// <summary>
    /// Passes the enum's number, so key lookups and int lookups share one id list.
    /// </summary>
    public bool isCompleted(eTutorialKey key)
    {
        return isCompleted((int)key);
    }

    /// <summary>
    /// An id is added only once, and saveData runs only when the id was new.
    /// </summary>
    public void complete(int id)
    {
        if (!isCompleted(id))
        {
            m_data.completedIds.Add(id);
            saveData();
        }
    }
}
