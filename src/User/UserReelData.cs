using System;
using System.Collections.Generic;

public class UserReelData : UserData<UserReelData.Data>
{
    public class Data
    {
        public int level;
    }
}
