/// <summary>
/// Saved data of one profile part as read back by UserDataSerializer.getData.
/// </summary>
public class UserData<T> where T : class, new()
{
    public T data;
}
