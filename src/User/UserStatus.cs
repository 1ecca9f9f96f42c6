/// <summary>
/// Values derived from the other parts: the net's capacity (the equipped boat's carry) and the
/// bait. The bait is Small, or the grade of an equipped BaitGrade item when higher; a lost bait
/// is None until resetBaitSize.
/// </summary>
public class UserStatus
{
    private eSizeType m_eBaitSize = eSizeType.None;

    public eSizeType eBaitSize { get { return m_eBaitSize; } set { m_eBaitSize = value; saveData(); } }

    public int maxCarry
    {
        get { return GameTableManager.instance.getRow<BoatRow>(eTable.Boat, User.instance.userBoat.equipId).carry; }
    }

    /// <summary>
    /// The bait a new catch starts with.
    /// </summary>
    private eSizeType baseBaitSize
    {
        get
        {
            int itemId = User.instance.userOptionItem.getEquipId(eAbilityType.BaitGrade);
            OptionItemRow row = GameTableManager.instance.getRow<OptionItemRow>(eTable.OptionItem, itemId);
            if (row != null && (int)row.abilityValue > (int)eSizeType.Small)
            {
                return (eSizeType)(int)row.abilityValue;
            }
            return eSizeType.Small;
        }
    }

    public void initialize()
    {
        m_eBaitSize = baseBaitSize;
    }

    /// <summary>
    /// Raises the bait to the base bait (after a load, or when a BaitGrade item is equipped).
    /// </summary>
    public void calculate()
    {
        if (m_eBaitSize < baseBaitSize)
        {
            eBaitSize = baseBaitSize;
        }
    }

    public void resetBaitSize()
    {
        eBaitSize = baseBaitSize;
    }

    /// <summary>
    /// Written for the record only: User.deserialize rebuilds the status with calculate().
    /// </summary>
    public void saveData()
    {
        UserDataSerializer.save(eUserDataKey.Status, new { eBaitSize = m_eBaitSize });
    }
}
