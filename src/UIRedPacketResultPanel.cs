/*
 * Shows the outcome of grabbing a red packet: the sender's name, head and VIP badge, a summary
 * line, the grid of everyone's rewards and the local player's own reward. _OnOpen takes the result
 * message or reuses the one already held. SetSendRoleData then fills the widgets from that message
 * and from SystemDataCenter.curPickingRedInfo.
 */
using UnityEngine;
/// <summary>
/// 红包抢夺结果界面
/// </summary>
public class UIRedPacketResultPanel : UIPanelCtrlBase
{
	public UILabel lblRoleName;
	public UIVIPCtrl vipCtrl;
	public UIImageCtrl imgRoleHead;
	public UILabel lblResourceNum;
	public UIImageCtrl imgResource;
	public UILabel lblResourceDes;
	public UISuperGrid gridRedPacket;
	public GameObject prefabRedPacket;

	[HideInInspector]
	public GC_Rob_ChargeFee_Msg redPacketData;

	protected override void _OnOpen(params object[] obj)
	{
		// Exactly one argument replaces redPacketData with it, or with null if it is not a
		// GC_Rob_ChargeFee_Msg. Any other argument count reuses the held data, which must already
		// be set, and flags the first entry belonging to the local player with clickBest = 1.
		if(null != obj &&  1 == obj.Length)
		{
			redPacketData = obj[0] as GC_Rob_ChargeFee_Msg;
		}
		else
		{
			foreach (ChargeFeeRewardBean item in redPacketData.chargeFeeRewardList)
			{
				if (item.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
				{
					item.clickBest = 1;
					break;
				}
			}
		}

		SetSendRoleData();
	}

	/// <summary>
	/// 设置抢到的红包信息
	/// </summary>
	private void SetSendRoleData()
	{
		string name = string.Empty;
		for (int i = 0; i < SystemDataCenter.worldChatList.Count; i++)
		{
			WorldOut worldInfo = SystemDataCenter.worldChatList[i];
			// The sender name is taken from the first world-channel chat entry with the same
			// giftKey. curPickingRedInfo.name is used when none matches or the matched name is
			// empty.
			if (worldInfo.giftKey == SystemDataCenter.curPickingRedInfo.giftKey && worldInfo.msgtype == (byte)EmTalkMsgType.World)
			{
				name = worldInfo.name;
				break;
			}
		}
        if (string.IsNullOrEmpty(name))
        {
            name = SystemDataCenter.curPickingRedInfo.name;
        }
        
		lblRoleName.text = name;
		imgRoleHead.SetImage(SystemDataCenter.curPickingRedInfo.image);
		vipCtrl.SetVIP(SystemDataCenter.curPickingRedInfo.vip);
		Vector3 v3 = lblRoleName.transform.localPosition;
		// Places the VIP badge 35 units right of the end of the name. For example, a label at x
		// 100 with width 80 puts the badge at x 215.
		v3.x += (lblRoleName.width + 35);
		vipCtrl.transform.localPosition = v3;

		// 设置描述
		if (redPacketData.robCostTime == 0)
        {
            // A zero robCostTime selects the text that includes the rob count. Otherwise the time,
            // divided by 1000 before formatting, is shown.
            lblResourceDes.text = string.Format(StormLocalization.Get("RedPacket_RobOverHave"), redPacketData.chargeFeeCount, redPacketData.robCount);
        }
		else
        {
            lblResourceDes.text = string.Format(StormLocalization.Get("RedPacket_RobOverInfo"), redPacketData.chargeFeeCount, MUtils.GetTimeString(redPacketData.robCostTime / 1000));
        }

		// 设置领取的物品
		gridRedPacket.SetInfoList(redPacketData.chargeFeeRewardList, prefabRedPacket);

		// Cleared and hidden first, so a player with no entry sees nothing. The loop does not stop
		// at a match, so with several matching entries the last one is shown.
		lblResourceNum.text = string.Empty;
		imgResource.gameObject.SetActive(false);
		foreach (ChargeFeeRewardBean reward in redPacketData.chargeFeeRewardList)
		{
			if (reward.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
			{
				CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(reward.itemType, reward.itemId);
				lblResourceNum.text = reward.itemNum.ToString();
				imgResource.gameObject.SetActive(true);
				imgResource.SetImage(bundle.iconID);
			}
		}
    }

    public void OnClick()
    {
		CloseClick();
    }
}
