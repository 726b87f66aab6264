/// <summary>
/// Outcome of a recharge: either success or failure.
/// </summary>
public enum RechargeSuccessAndFail
{
    Successed,
    Failure,
}
