using UnityEngine;

/// <summary>
/// Cash red packet panel. It opens with the packet type and its reply: the charge packet
/// (GC_FeeRmb_Info_Msg) or the level packet (GC_FeeLv_Info_Msg). While it is open, level packet
/// replies refresh it through instance.
/// </summary>
public class UIRedPacketOpenCashPanel : UIPanelCtrlBase
{
    public static UIRedPacketOpenCashPanel instance;

    public UILabel lblRoleNum;
    public UILabel lblCode;
    public UICountDownTimer overTimer;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        instance = this;
        if (obj != null && obj.Length >= 2)
        {
            UpdateData((CashRedPacketType)obj[0], obj[1]);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        instance = null;
    }

    /// <summary>
    /// The level packet shows how many players took part, its code and the time left until
    /// feeLvOverTime (a server time in ms). The charge packet reply carries none of these, so they
    /// are hidden, as they are while no level packet reply has arrived.
    /// </summary>
    public void UpdateData(CashRedPacketType type, object msg)
    {
        GC_FeeLv_Info_Msg lvMsg = msg as GC_FeeLv_Info_Msg;
        bool showLv = type == CashRedPacketType.LevelRedPacket && lvMsg != null;
        lblRoleNum.gameObject.SetActive(showLv);
        lblCode.gameObject.SetActive(showLv);
        overTimer.gameObject.SetActive(showLv);
        if (!showLv)
        {
            return;
        }
        lblRoleNum.text = lvMsg.feeRoleNum.ToString();
        lblCode.text = lvMsg.feeCode;
        long left = lvMsg.feeLvOverTime - SystemDataCenter.GetServerTime();
        overTimer.StartCountDown(left > 0 ? left : 0, gameObject, "OnOverTime", UICountDownTimer.TimerType.SystemTime);
    }

    void OnOverTime()
    {
        overTimer.gameObject.SetActive(false);
    }
}
