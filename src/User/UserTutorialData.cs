/*
 * Saved tutorial state: ids of completed tutorials, each added once by UserTutorial.
 */
using System.Collections.Generic;

public class UserTutorialData : UserData<UserTutorialData.Data>
{
    public class Data
    {
        public List<int> completedIds = new List<int>();
    }
}
