/*
 * Saved chest data: lastUid and the chests in an int-keyed dictionary.
 */
using System.Collections.Generic;

public class UserChestData : UserData<UserChestData.Data>
{
    public class Data
    {
        public int lastUid;
        public Dictionary<int, UserChest.Chest> chests = new Dictionary<int, UserChest.Chest>();
    }
}
