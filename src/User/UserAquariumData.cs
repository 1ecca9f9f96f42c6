/*
 * Saved aquarium data: lastSlotUid and the aquariums in an int-keyed dictionary.
 */
using System.Collections.Generic;

public class UserAquariumData : UserData<UserAquariumData.Data>
{
    public class Data
    {
        public int lastSlotUid;
        public Dictionary<int, UserAquarium.Aquarium> aquariums = new Dictionary<int, UserAquarium.Aquarium>();
    }
}
