/*
 * Runs the code-redemption panel. Opening it publishes the instance through a static field. A
 * non-empty input is sent to the server, and failures are shown as localized tips whose key is
 * built from an error code.
 */
using UnityEngine;

public class CDKPanel : UIPanelCtrlBase
{
    public static CDKPanel instance;
    public UIInput inputExchange;
    public UITextureCtrl roleImage;
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        base._OnOpen();
        if (roleImage != null)
            roleImage.SetTexture(9000046);
    }

    public void OnButtonExchange()
    {
        if (inputExchange != null && inputExchange.value != string.Empty)
            CdkCGMessage.CG_Draw_Cdk(inputExchange.value);
        else
        {
            // Empty or missing input reuses the server error text keyed CDKError2.
            UIPopTipsManager.PopText(StormLocalization.Get("CDKError"+2), true);
        }
    }

    public void CDKError(GC_Draw_Cdk_Msg msg)
    {
        // The response code is appended to the key, so a code of 5 looks up CDKError5.
        string text = StormLocalization.Get("CDKError" + msg.cdkCode);
        UIPopTipsManager.PopText(text, true);
    }

    public void OnCloseButton()
    {
        // Clearing the input first means the next open starts blank.
        inputExchange.value = string.Empty;
        CloseClick();
    }

    //底圖綁定關閉
    public void OnClick()
    {
        CloseClick();
    }
}
