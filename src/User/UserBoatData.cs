using System;
using System.Collections.Generic;

public class UserBoatData : UserData<UserBoatData.Data>
{
    public class Data
    {
        public int equipId;
        public Dictionary<int, UserBoat.Boat> boats = new Dictionary<int, UserBoat.Boat>();
    }
}
