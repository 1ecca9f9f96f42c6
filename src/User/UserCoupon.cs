/// <summary>
/// Coupons: User only creates and exposes this part; nothing is stored for it yet.
/// </summary>
public class UserCoupon
{
}
