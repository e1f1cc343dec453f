
/// <summary>
/// Lists the star gift bags in a grid. On open it registers two DynamicDataCenter callbacks and
/// sends the first data request. Each GET_STARGIFTBAG reply, which follows a claim, calls
/// GetdataFromServer, and that requests the list again. Each data reply sets the description, the
/// start and end times (seconds turned into milliseconds) and the grid items. Both callbacks are
/// removed on close.
/// </summary>
public class UIRedPacket_star : UIPanelCtrlBase
{
    public UnityEngine.GameObject itemprefab;
    public UISuperGrid grid;
    public UILabel tipsLable;
    public UILabel startLable;
    public UILabel endLable;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.GET_STARGIFTBAG_DATA_Msg,Get_stargiftbag_data_msg, true);
        DynamicDataCenter.RequestData(EmDataType.GET_STARGIFTBAG, GetdataFromServer, true);
        GetdataFromServer(null);
    }

    void GetdataFromServer(params object[] paras)
    {
        ActivityCGMessage.CG_GET_STARGIFTBAG_DATA(true);
    }

    void Get_stargiftbag_data_msg(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        GC_GET_STARGIFTBAG_DATA_Msg vo = paras[0] as GC_GET_STARGIFTBAG_DATA_Msg;
        tipsLable.text = StormLocalization.Get(vo.desc);
        startLable.text = MUtils.GetTimeFormat(vo.startTime * 1000L, true, true, true, true, true, true);
        endLable.text = MUtils.GetTimeFormat(vo.endTime * 1000L, true, true, true, true, true, true);
        grid.SetInfoList<StarGiftBagBean>(vo.beanList, itemprefab, false, false);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_STARGIFTBAG_DATA_Msg, Get_stargiftbag_data_msg);
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_STARGIFTBAG, GetdataFromServer);
    }
}
