/*
 * Stores a charge template, and each of its two buttons sets the static isChooseJuhe flag, closes
 * the panel and starts the recharge with that template, so SetChargeTmpl must be called before
 * either button.
 */
using UnityEngine;

public class JuheChoosePanel : UIPanelCtrlBase
{
    /// <summary>
    /// Static so the recharge code reached from the button handlers can read which route was
    /// picked.
    /// </summary>
    public static bool isChooseJuhe = false;
    private ChargeTemplateVO chargeTmpl;
    public void OnIAPBtnClick()
    {
        isChooseJuhe = false;
        CloseClick();
        RechargeManager.GetInstance().SDKRecharge(chargeTmpl);
    }

    public void OnThreeTypeCLick()
    {
        isChooseJuhe = true;
        CloseClick();
        RechargeManager.GetInstance().SDKRecharge(chargeTmpl);
    }

    public void SetChargeTmpl(ChargeTemplateVO tmpl)
    {
        chargeTmpl = tmpl;
    }

    //关闭按钮
    public void OnClick()
    {
        CloseClick();
    }
}
