public class UserFishLine : UserUpgrade<UserFishLineData.Data>
{
    public UserFishLine() : base(eTable.FishLine, eUserDataKey.FishLine)
    {
    }

    /// <summary>The line length (how deep the hook goes).</summary>
    public int length { get { return getRow<FishLineRow>().length; } }
}
