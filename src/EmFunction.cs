/// <summary>
/// Kinds named by ChargeDataCenter.cs, UIMoneyCtrl.cs, UIMoneyTipsPanel.cs.
/// </summary>
public enum EmFunction
{
    SDK_Show_JU_HE = 0,
    SDK_Show_JU_HE_CHARGE = 1,
    Recharge = 2,
    Impress = 3,
}
