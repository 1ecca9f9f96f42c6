using System.Collections.Generic;
using NLib;
using UnityEngine;

/// <summary>
/// The fish swimming in the aquarium tank, one object per filled slot, keyed by the slot's uid.
/// </summary>
public class AquariumMapManager
{
    private Dictionary<int, GameObject> m_fishes = new Dictionary<int, GameObject>();

    public void initialize(int aquariumId)
    {
        UserAquarium userAquarium = NonMonoSingleton<User>.instance.userAquarium;
        int slotCount = userAquarium.getSlotCount(aquariumId);
        for (int slotIndex = 0; slotIndex < slotCount; ++slotIndex)
        {
            UserAquarium.Slot slot = userAquarium.getSlot(aquariumId, slotIndex);
            if (slot != null && 0 < slot.fishId)
            {
                FishRow fishRow = NonMonoSingleton<GameTableManager>.instance.getRow<FishRow>(eTable.Fish, slot.fishId);
                m_fishes[slot.uid] = new GameObject("AquariumFish_" + fishRow.spriteName);
            }
        }
    }

    /// <summary>
    /// The fish of a sold slot leaves the tank.
    /// </summary>
    public void removeAquariumFish(int uid)
    {
        GameObject fish;
        if (m_fishes.TryGetValue(uid, out fish))
        {
            Object.Destroy(fish);
            m_fishes.Remove(uid);
        }
    }
}
