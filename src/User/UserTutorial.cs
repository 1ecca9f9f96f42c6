/// <summary>
/// The ids of the completed tutorials.
/// </summary>
public class UserTutorial
{
    private UserTutorialData.Data m_data = new UserTutorialData.Data();

    public void initialize()
    {
        m_data = new UserTutorialData.Data();
    }

    public void setData(UserTutorialData data)
    {
        if (data == null)
        {
            initialize();
            return;
        }
        m_data = data.data;
    }

    public void saveData()
    {
        UserDataSerializer.save(eUserDataKey.Tutorial, m_data);
    }

    public bool isCompleted(int id)
    {
        return m_data.completedIds.Contains(id);
    }

    public bool isCompleted(eTutorialKey key)
    {
        return isCompleted((int)key);
    }

    public void complete(int id)
    {
        if (!isCompleted(id))
        {
            m_data.completedIds.Add(id);
            saveData();
        }
    }
}
