using System;
using System.Collections.Generic;

public class UserCurrencyData : UserData<UserCurrencyData.Data>
{
    public class Data
    {
        public long gold;
    }
}
