using System.Collections.Generic;
using NLib;

/// <summary>
/// Chests the player holds, by uid. The reward is rolled when the chest is added.
/// </summary>
public class UserChest : UserPart<UserChestData.Data>
{
    public class Chest
    {
        public int uid;
        public int tableId;
        public int rewardCount;
        /// <summary>The option item id of an option item reward.</summary>
        public int itemId;
        public bool isOpened;
    }

    public UserChest() : base(eUserDataKey.Chest)
    {
    }

    /// <summary>
    /// Adds a chest of the Chest table id with its reward: gold or pieces drawn between the
    /// reward's minCount and maxCount. In play it joins the HUD's chest list, its icon flying
    /// there from the gain item holder.
    /// </summary>
    public Chest addChest(int tableId)
    {
        ChestRow chestRow = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, tableId);
        RewardRow rewardRow = GameTableManager.instance.getRow<RewardRow>(eTable.Reward, chestRow.rewardId);

        Chest chest = new Chest();
        chest.uid = ++m_data.lastUid;
        chest.tableId = tableId;
        chest.itemId = rewardRow.itemId;
        chest.rewardCount = SystemRandom.range(rewardRow.minCount, rewardRow.maxCount);
        m_data.chests.Add(chest.uid, chest);
        saveData();

        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene))
        {
            playScene.uiPlayScene.uiPlayTop.uiPlayChestNotificator.addItem(chest).runGainEvent(playScene.uiPlayScene.gainItemHolder.position);
        }
        return chest;
    }

    public Chest getChest(int uid)
    {
        Chest chest;
        return m_data.chests.TryGetValue(uid, out chest) ? chest : null;
    }

    public Dictionary<int, Chest>.Enumerator getEnumerator()
    {
        return m_data.chests.GetEnumerator();
    }

    public bool isOpened(int uid)
    {
        Chest chest = getChest(uid);
        return chest != null && chest.isOpened;
    }

    public void setOpened(int uid, bool opened)
    {
        Chest chest = getChest(uid);
        if (chest != null)
        {
            chest.isOpened = opened;
            saveData();
        }
    }

    /// <summary>
    /// A chest whose reward was taken also leaves the HUD's chest list.
    /// </summary>
    public void removeChest(int uid)
    {
        m_data.chests.Remove(uid);
        saveData();

        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene(eScene.Play, out playScene))
        {
            playScene.uiPlayScene.uiPlayTop.uiPlayChestNotificator.removeItem(uid);
        }
    }
}
