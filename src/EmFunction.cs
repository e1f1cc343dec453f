/// <summary>
/// Function ids named by ChargeDataCenter.cs, UIMoneyCtrl.cs, UIMoneyTipsPanel.cs; the values are
/// those of EmFunctionID (the two aggregated-payment switches are the JUHE ones).
/// </summary>
public enum EmFunction
{
    SDK_Show_JU_HE = (int)EmFunctionID.JUHE_PANEL_OPEN,
    SDK_Show_JU_HE_CHARGE = (int)EmFunctionID.JUHE_IOS_CHARGE,
    Recharge = (int)EmFunctionID.Recharge,
    Impress = (int)EmFunctionID.Impress,
}
