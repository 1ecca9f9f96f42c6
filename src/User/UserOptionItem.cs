/// <summary>
/// Option items: a count per item and one equipped item per ability.
/// </summary>
public class UserOptionItem : UserPart<UserOptionItemData.Data>
{
    public UserOptionItem() : base(eUserDataKey.OptionItem)
    {
    }

    public int getCount(int id)
    {
        int count;
        return m_data.counts.TryGetValue(id, out count) ? count : 0;
    }

    public void acquire(int id, int count)
    {
        m_data.counts[id] = getCount(id) + count;
        saveData();
        GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
    }

    /// <summary>
    /// The equipped item id of the ability, 0 when none.
    /// </summary>
    public int getEquipId(eAbilityType abilityType)
    {
        int id;
        return m_data.equips.TryGetValue((int)abilityType, out id) ? id : 0;
    }

    public bool isEquip(int id)
    {
        return m_data.equips.ContainsValue(id);
    }

    /// <summary>
    /// Replaces the item equipped for the ability; the bait grade is recomputed.
    /// </summary>
    public void equip(eAbilityType abilityType, int id)
    {
        m_data.equips[(int)abilityType] = id;
        saveData();
        GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
        User.instance.userStatus.calculate();
    }

    public void unequip(eAbilityType abilityType)
    {
        m_data.equips.Remove((int)abilityType);
        saveData();
        GameMsgManager.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
    }

    /// <summary>
    /// Uses one charge of the item equipped and held for the ability; false when there is none.
    /// A unit gives abilityValue charges; its last one uses the unit up, and with no unit left
    /// the item is unequipped.
    /// </summary>
    public bool useCharge(eAbilityType abilityType)
    {
        int id = getEquipId(abilityType);
        if (getCount(id) <= 0)
        {
            return false;
        }

        int charges;
        if (false == m_data.charges.TryGetValue(id, out charges))
        {
            charges = (int)GameTableManager.instance.getRow<OptionItemRow>(eTable.OptionItem, id).abilityValue;
        }
        if (1 < charges)
        {
            m_data.charges[id] = charges - 1;
            saveData();
            return true;
        }

        m_data.charges.Remove(id);
        acquire(id, -1);
        if (getCount(id) <= 0)
        {
            unequip(abilityType);
        }
        return true;
    }

    /// <summary>
    /// True when the gold buys an item the player has none of.
    /// </summary>
    public bool canAcquires()
    {
        var enumerator = GameTableManager.instance.getTable<GameTable>(eTable.OptionItem).getEnumerator();
        while (enumerator.MoveNext())
        {
            OptionItemRow row = enumerator.Current.Value as OptionItemRow;
            if (getCount(row.id) <= 0 && User.instance.userCurrency.canDecreaseGold(row.price))
            {
                return true;
            }
        }
        return false;
    }
}
