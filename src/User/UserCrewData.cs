using System;
using System.Collections.Generic;

public class UserCrewData : UserData<UserCrewData.Data>
{
    public class Data
    {
        public int equipId;
        public Dictionary<int, UserCrew.Crew> crews = new Dictionary<int, UserCrew.Crew>();
    }
}
