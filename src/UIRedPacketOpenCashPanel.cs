/// <summary>
/// 现金红包
/// The cash red-packet panel (City/UIRedPacketOpenPanel_cash and _spokesperson). It is opened with
/// two arguments, the packet type and the server message; while it is open, a newer message for
/// it is handed to UpdateData.
/// </summary>
public class UIRedPacketOpenCashPanel : UIPanelCtrlBase
{
    public static UIRedPacketOpenCashPanel instance;

    public CashRedPacketType packetType;
    public object packetMsg;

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
        if (instance == this)
        {
            instance = null;
        }
    }

    public void UpdateData(CashRedPacketType type, object msg)
    {
        packetType = type;
        packetMsg = msg;
    }
}
