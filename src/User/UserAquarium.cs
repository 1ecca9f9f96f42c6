using System;
using System.Collections.Generic;

/// <summary>
/// Aquariums, each with its slots and its safe. While a feeding runs (scheduler kind Feeding,
/// keyed by aquarium id), the fish earn their prices times the common AquariumGoldRate over the
/// feeding, in step with the time passed; the earned gold is banked in the safe whenever the fish
/// change and when the feeding ends.
/// </summary>
public class UserAquarium : UserPart<UserAquariumData.Data>
{
    public const int DefaultAquariumId = 1;

    public class Slot
    {
        public int uid;
        /// <summary>The fish table id, 0 when empty.</summary>
        public int fishId;
    }

    public class Aquarium
    {
        public List<Slot> slots = new List<Slot>();
        public long safeGold;
        public DateTime feedStartTime;
        public DateTime feedEndTime;
        /// <summary>The part of the current feeding already banked in safeGold (0..1).</summary>
        public float bankedFraction;
    }

    public UserAquarium() : base(eUserDataKey.Aquarium)
    {
    }

    public override void initialize()
    {
        base.initialize();
        Aquarium aquarium = new Aquarium();
        m_data.aquariums.Add(DefaultAquariumId, aquarium);
        int slotCount = (int)GameTableManager.instance.getCommonFloatValue(eCommon.AquariumDefaultSlot);
        for (int i = 0; i < slotCount; ++i)
        {
            aquarium.slots.Add(newSlot());
        }
    }

    /// <summary>
    /// Also restarts the schedule works of feedings still running.
    /// </summary>
    public override void setData(UserData<UserAquariumData.Data> data)
    {
        base.setData(data);
        foreach (int aquariumId in m_data.aquariums.Keys)
        {
            if (DateTime.Now < m_data.aquariums[aquariumId].feedEndTime)
            {
                createWorks(aquariumId);
            }
        }
    }

    public int getSlotCount(int aquariumId)
    {
        return m_data.aquariums[aquariumId].slots.Count;
    }

    public Slot getSlot(int aquariumId, int slotId)
    {
        return m_data.aquariums[aquariumId].slots[slotId];
    }

    /// <summary>
    /// True when the AquariumSlot table has no price for one more slot.
    /// </summary>
    public bool isMaxSlot(int aquariumId)
    {
        return GameTableManager.instance.getRow<AquariumSlotRow>(eTable.AquariumSlot, getSlotCount(aquariumId)) == null;
    }

    public void addSlot(int aquariumId)
    {
        m_data.aquariums[aquariumId].slots.Add(newSlot());
        saveData();
    }

    public int getFishcount(int aquariumId)
    {
        int count = 0;
        List<Slot> slots = m_data.aquariums[aquariumId].slots;
        for (int i = 0; i < slots.Count; ++i)
        {
            if (slots[i].fishId > 0)
            {
                ++count;
            }
        }
        return count;
    }

    public bool isFishEmpty(int aquariumId)
    {
        return getFishcount(aquariumId) == 0;
    }

    /// <summary>
    /// Puts the fish in the first empty slot; false when every slot is taken.
    /// </summary>
    public bool addFish(int aquariumId, int fishTableId)
    {
        List<Slot> slots = m_data.aquariums[aquariumId].slots;
        for (int i = 0; i < slots.Count; ++i)
        {
            if (slots[i].fishId <= 0)
            {
                bank(aquariumId);
                slots[i].fishId = fishTableId;
                saveData();
                return true;
            }
        }
        return false;
    }

    public void removeFish(int aquariumId, int slotId)
    {
        bank(aquariumId);
        m_data.aquariums[aquariumId].slots[slotId].fishId = 0;
        saveData();
    }

    public long getSafeGold(int aquariumId)
    {
        Aquarium aquarium = m_data.aquariums[aquariumId];
        return aquarium.safeGold + (long)(getFeedingIncome(aquariumId) * (getFeedFraction(aquarium) - aquarium.bankedFraction));
    }

    /// <summary>
    /// Pays the safe's gold and empties it.
    /// </summary>
    public void collectGold(int aquariumId)
    {
        bank(aquariumId);
        Aquarium aquarium = m_data.aquariums[aquariumId];
        long gold = aquarium.safeGold;
        aquarium.safeGold = 0;
        saveData();
        User.instance.userCurrency.increaseGold(gold);
    }

    /// <summary>
    /// Starts a new feeding of the common AquariumFeedSeconds from now.
    /// </summary>
    public void reviveScheduler(int aquariumId)
    {
        bank(aquariumId);
        Aquarium aquarium = m_data.aquariums[aquariumId];
        aquarium.feedStartTime = DateTime.Now;
        aquarium.feedEndTime = aquarium.feedStartTime.AddSeconds(GameTableManager.instance.getCommonFloatValue(eCommon.AquariumFeedSeconds));
        aquarium.bankedFraction = 0f;
        saveData();
        createWorks(aquariumId);
    }

    /// <summary>
    /// The feeding work of the aquarium, its SpeedUp work (the aquarium's timer, which hides the
    /// aquarium marker while it runs) and a work per slot with a fish (kind AutoFishing, keyed by
    /// slot uid), all over the feeding's time.
    /// </summary>
    private void createWorks(int aquariumId)
    {
        Aquarium aquarium = m_data.aquariums[aquariumId];
        TimeSpan duration = aquarium.feedEndTime - aquarium.feedStartTime;
        GameSchedulerManager scheduler = GameSchedulerManager.instance;
        scheduler.CreateScheduler(eSchedulerType.Feeding, aquariumId, aquarium.feedStartTime, duration, (result) => onFeedingEnd(aquariumId), false);
        scheduler.CreateScheduler(eSchedulerType.SpeedUp, aquariumId, aquarium.feedStartTime, duration, (result) => GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker()), false);
        for (int i = 0; i < aquarium.slots.Count; ++i)
        {
            if (aquarium.slots[i].fishId > 0)
            {
                scheduler.CreateScheduler(eSchedulerType.AutoFishing, aquarium.slots[i].uid, aquarium.feedStartTime, duration, (result) => onFeedingEnd(aquariumId), false);
            }
        }
    }

    private void onFeedingEnd(int aquariumId)
    {
        bank(aquariumId);
        saveData();
    }

    /// <summary>
    /// Moves the gold earned since the last bank into safeGold.
    /// </summary>
    private void bank(int aquariumId)
    {
        Aquarium aquarium = m_data.aquariums[aquariumId];
        float fraction = getFeedFraction(aquarium);
        aquarium.safeGold += (long)(getFeedingIncome(aquariumId) * (fraction - aquarium.bankedFraction));
        aquarium.bankedFraction = fraction;
    }

    /// <summary>
    /// How much of the feeding has passed (0..1); 0 before any feeding.
    /// </summary>
    private float getFeedFraction(Aquarium aquarium)
    {
        double total = (aquarium.feedEndTime - aquarium.feedStartTime).TotalSeconds;
        if (total <= 0)
        {
            return 0f;
        }
        double passed = (DateTime.Now - aquarium.feedStartTime).TotalSeconds;
        return (float)Math.Max(0.0, Math.Min(1.0, passed / total));
    }

    /// <summary>
    /// The gold the aquarium's fish earn over one whole feeding.
    /// </summary>
    private float getFeedingIncome(int aquariumId)
    {
        float prices = 0f;
        List<Slot> slots = m_data.aquariums[aquariumId].slots;
        for (int i = 0; i < slots.Count; ++i)
        {
            if (slots[i].fishId > 0)
            {
                prices += GameTableManager.instance.getRow<FishRow>(eTable.Fish, slots[i].fishId).price;
            }
        }
        return prices * GameTableManager.instance.getCommonFloatValue(eCommon.AquariumGoldRate);
    }

    private Slot newSlot()
    {
        Slot slot = new Slot();
        slot.uid = ++m_data.lastSlotUid;
        return slot;
    }
}
