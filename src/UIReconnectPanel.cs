/*
 * A reconnect dialog. OpenReconnectPanel opens it with a message and sets panelIsOpen, and _OnOpen
 * writes the first argument into the label. Reconnect does nothing while the device reports no
 * network. Otherwise it resends the failed package, or after three resends returns to login and
 * resets the count, then closes the dialog.
 */
using UnityEngine;

public class UIReconnectPanel : UIPanelCtrlBase
{
    public UILabel lblDes;
    //记录重连的次数，如果一定次数之后就会自动返回登录界面
    public static int reconnectTimes = 0;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        if (obj != null && obj.Length > 0)
        {
            // The first argument must be a string; further arguments are ignored.
            lblDes.text = (string)obj[0];
        }
    }

    public void Reconnect()
    {
        //先判断网络是否是连接好再进行操作
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

        // Counts 0, 1 and 2 resend; the fourth click, at count 3, returns to login. The count
        // resets only here.
        if (reconnectTimes >= 3)
        {
            Main.ReturnTOLogin();
            reconnectTimes = 0;
        }
        else
        {
            NetService.ResendExceptionPackage();
            reconnectTimes++;
        }
        CloseClick();
        // Cleared here, in the method that closes the dialog, and set in OpenReconnectPanel.
        panelIsOpen = false;
    }

    public static bool panelIsOpen = false;

    public static void OpenReconnectPanel(string str)
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/ReconnectPanel", str);
        panelIsOpen = true;
    }
}
