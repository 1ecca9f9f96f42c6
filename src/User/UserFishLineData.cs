using System;
using System.Collections.Generic;

public class UserFishLineData : UserData<UserFishLineData.Data>
{
    public class Data
    {
        public int level;
    }
}
