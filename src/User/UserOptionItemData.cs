using System.Collections.Generic;

public class UserOptionItemData : UserData<UserOptionItemData.Data>
{
    public class Data
    {
        /// <summary>Count by item id.</summary>
        public Dictionary<int, int> counts = new Dictionary<int, int>();
        /// <summary>Equipped item id by (int)eAbilityType.</summary>
        public Dictionary<int, int> equips = new Dictionary<int, int>();
        /// <summary>Charges left of the unit in use by item id; none kept means a whole unit.</summary>
        public Dictionary<int, int> charges = new Dictionary<int, int>();
    }
}
