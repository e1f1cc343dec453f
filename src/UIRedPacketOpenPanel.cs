using UnityEngine;

/// <summary>
/// 红包打开界面: the red packet picked in the chat (SystemDataCenter.curPickingRedInfo), its
/// sender and the rob state the server gave for it (GC_Show_ChargeFee_Msg). The open button asks
/// to rob that packet, handing the state back as the operation; the rob reply opens the result
/// panel.
/// </summary>
public class UIRedPacketOpenPanel : UIPanelCtrlBase
{
	public UILabel lblRoleName;
	public UILabel lblRobState;

	private GC_Show_ChargeFee_Msg chargeFeeData;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		chargeFeeData = (GC_Show_ChargeFee_Msg)obj[0];
		lblRoleName.text = SystemDataCenter.curPickingRedInfo.name;
		lblRobState.text = StormLocalization.Get("RedPacket_RobState" + chargeFeeData.chargeFeeRobState);
	}

	public void OnOpenClick()
	{
		ChargefeeCGMessage.CG_Rob_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, chargeFeeData.chargeFeeRobState);
		CloseClick();
	}
}
