public class UserRod : UserUpgrade<UserRodData.Data>
{
    public UserRod() : base(eTable.Rod, eUserDataKey.Rod)
    {
    }

    /// <summary>The rod power, weighed against FishRow.strength.</summary>
    public float power { get { return getRow<RodRow>().power; } }
}
