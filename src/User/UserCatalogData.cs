/*
 * Saved catalog data: a list of fish ids.
 */
using System.Collections.Generic;

public class UserCatalogData : UserData<UserCatalogData.Data>
{
    public class Data
    {
        public List<int> fishIds = new List<int>();
    }
}
