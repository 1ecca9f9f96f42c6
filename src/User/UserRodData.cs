using System;
using System.Collections.Generic;

public class UserRodData : UserData<UserRodData.Data>
{
    public class Data
    {
        public int level;
    }
}
