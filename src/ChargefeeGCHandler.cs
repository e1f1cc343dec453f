/// <summary>
/// Opens red-packet panels for show, rob and best-click replies, passing the message as panel data
/// where one is given. It stores the world red-packet request time and the level red-packet info in
/// their data centers.
/// </summary>
public class ChargefeeGCHandler
{
	public static void GC_Show_ChargeFee(GC_Show_ChargeFee_Msg msg)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel", msg);
	}

	public static void GC_Rob_ChargeFee(GC_Rob_ChargeFee_Msg msg)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketResultPanel", msg);
		// The rewards from a robbed packet are also reported as a coin gain tagged redpacket.
		DataEyeUtil.GetInstance().DataEyeCoinGain("redpacket", msg.chargeFeeRewardList);
	}

	public static void GC_Click_Best_ChargeFee(GC_Click_Best_ChargeFee_Msg msg)
	{
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketResultPanel");
	}

	public static void GC_ChargeFee_Time(GC_ChargeFee_Time_Msg msg)
	{
		SystemDataCenter.SetworldRedPacketRequestTime(msg.chargeFeeTime);
	}

	public static void GC_FeeRmb_Info(GC_FeeRmb_Info_Msg msg)
	{
		// The cash panel gets a two-element array. The first element marks the packet as a charge
		// red packet, and the second is the message.
		UIPanelManagerLocal.instance.OpenPanel("City/UIRedPacketOpenPanel_cash", new object[2]
		{
			CashRedPacketType.chargeRedPacket,
			msg
		});
	}

	public static void GC_FeeLv_Info(GC_FeeLv_Info_Msg msg)
	{
		OperationActivityDataCenter.ShowLevelRedPacket(msg);
	}
}
