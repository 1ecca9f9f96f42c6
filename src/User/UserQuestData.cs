using System.Collections.Generic;

public class UserQuestData : UserData<UserQuestData.Data>
{
    public class Data
    {
        /// <summary>Quest id by (int)eQuestSlot.</summary>
        public Dictionary<int, int> questIds = new Dictionary<int, int>();
        /// <summary>Quest fish already caught, by (int)eQuestSlot.</summary>
        public Dictionary<int, List<int>> caughtFishIds = new Dictionary<int, List<int>>();
        public bool isShowedToast;
    }
}
