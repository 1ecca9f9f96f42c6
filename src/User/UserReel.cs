public class UserReel : UserUpgrade<UserReelData.Data>
{
    public UserReel() : base(eTable.Reel, eUserDataKey.Reel)
    {
    }

    /// <summary>Extra reeling length as a fraction (0.25 = +25%).</summary>
    public float lengthPercent { get { return getRow<ReelRow>().lengthPercent; } }
}
