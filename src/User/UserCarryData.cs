/*
 * Saved carry data: the carried items as one ordered list.
 */
using System.Collections.Generic;

public class UserCarryData : UserData<UserCarryData.Data>
{
    public class Data
    {
        public List<UserCarry.CarryItem> items = new List<UserCarry.CarryItem>();
    }
}
