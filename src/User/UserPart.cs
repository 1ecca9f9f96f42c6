/// <summary>
/// A profile part whose state is one data object, saved under its key after each change. With
/// nothing saved under the key, setData gives the part a new player's state.
/// </summary>
public abstract class UserPart<TData> where TData : class, new()
{
    private readonly eUserDataKey m_key;
    protected TData m_data = new TData();

    protected UserPart(eUserDataKey key)
    {
        m_key = key;
    }

    public virtual void initialize()
    {
        m_data = new TData();
    }

    public virtual void setData(UserData<TData> data)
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
        UserDataSerializer.save(m_key, m_data);
    }
}
