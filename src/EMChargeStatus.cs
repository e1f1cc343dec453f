/// <summary>
/// Kinds named by RechargeItemCtrl.cs.
/// </summary>
public enum EMChargeStatus
{
    COMMON = 0,
}
