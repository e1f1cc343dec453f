/// <summary>
/// 服务器消息类
/// </summary>
public class ShareGCMessage : GCMessage
{
	#region InitMessageReceiver
	/// <summary>
	/// Eleven codes are registered; seven are one above a ShareCGMessage request (13805, 13807,
	/// 13809, 13814, 13816, 13818, 13820), while 13803, 13810, 13811 and 13812 have no request code
	/// just below them in that class. The registration order here is not numeric.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(13810, new SocketCallbackFunc(GC_Get_Share));
		this.Register(13803, new SocketCallbackFunc(GC_Get_InvitationRewardList));
		this.Register(13805, new SocketCallbackFunc(GC_Get_InvitationReward));
		this.Register(13807, new SocketCallbackFunc(GC_Get_ActionReward));
		this.Register(13809, new SocketCallbackFunc(GC_Invitation));
		this.Register(13818, new SocketCallbackFunc(GC_Get_ActionCount));
		this.Register(13820, new SocketCallbackFunc(GC_Get_Invitation));
		this.Register(13811, new SocketCallbackFunc(GC_Get_ShareList));
		this.Register(13812, new SocketCallbackFunc(GC_Update_Share));
		this.Register(13814, new SocketCallbackFunc(GC_Share));
		this.Register(13816, new SocketCallbackFunc(GC_Give_ShareReward));
	}
	#endregion
	
	/// <summary>
	/// 站群求获取分享
	/// </summary>
	public void GC_Get_Share(MsgReader reader)
	{
		// Each receiver below builds its message, reads it, and forwards it to the ShareGCHandler
		// method of the same name only when ShowGCMessageError returns false for msg.feedback.
		GC_Get_Share_Msg msg = new GC_Get_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_Share(msg);
		}
	}
	
	/// <summary>
	/// 永久活动可领取奖励列表
	/// </summary>
	public void GC_Get_InvitationRewardList(MsgReader reader)
	{
		// Arrives on 13803, the lowest code in this class.
		GC_Get_InvitationRewardList_Msg msg = new GC_Get_InvitationRewardList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_InvitationRewardList(msg);
		}
	}
	
	/// <summary>
	/// 返回永久活动已领取奖励列表
	/// </summary>
	public void GC_Get_InvitationReward(MsgReader reader)
	{
		// Reply to CG_Get_InvitationReward, which sent the invitation id as an int.
		GC_Get_InvitationReward_Msg msg = new GC_Get_InvitationReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_InvitationReward(msg);
		}
	}
	
	/// <summary>
	/// 领取活动奖励返回
	/// </summary>
	public void GC_Get_ActionReward(MsgReader reader)
	{
		// Reply to CG_Get_ActionReward, which sends no fields.
		GC_Get_ActionReward_Msg msg = new GC_Get_ActionReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_ActionReward(msg);
		}
	}
	
	/// <summary>
	/// 请求输入码
	/// </summary>
	public void GC_Invitation(MsgReader reader)
	{
		// GC_Invitation (13809) and GC_Get_ActionCount (13818) carry the same summary text but are
		// parsed by distinct message types and passed to distinct handlers.
		GC_Invitation_Msg msg = new GC_Invitation_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Invitation(msg);
		}
	}
	
	/// <summary>
	/// 请求输入码
	/// </summary>
	public void GC_Get_ActionCount(MsgReader reader)
	{
		GC_Get_ActionCount_Msg msg = new GC_Get_ActionCount_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_ActionCount(msg);
		}
	}
	
	/// <summary>
	/// 返回邀请码
	/// </summary>
	public void GC_Get_Invitation(MsgReader reader)
	{
		// Reply to CG_Get_Invitation (13819).
		GC_Get_Invitation_Msg msg = new GC_Get_Invitation_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_Invitation(msg);
		}
	}
	
	/// <summary>
	/// 请求可领取奖励列表返回
	/// </summary>
	public void GC_Get_ShareList(MsgReader reader)
	{
		// Codes 13811 and 13812 are handled next to each other but by separate types and handlers.
		GC_Get_ShareList_Msg msg = new GC_Get_ShareList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Get_ShareList(msg);
		}
	}
	
	/// <summary>
	/// 列表分享情况返回
	/// </summary>
	public void GC_Update_Share(MsgReader reader)
	{
		GC_Update_Share_Msg msg = new GC_Update_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Update_Share(msg);
		}
	}
	
	/// <summary>
	/// 分享成功
	/// </summary>
	public void GC_Share(MsgReader reader)
	{
		// Reply to CG_Share (13813).
		GC_Share_Msg msg = new GC_Share_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Share(msg);
		}
	}
	
	/// <summary>
	/// 领取社交奖励
	/// </summary>
	public void GC_Give_ShareReward(MsgReader reader)
	{
		// Reply to CG_Give_ShareReward (13815); a failing feedback check means this handler is
		// skipped and no reward data is passed on.
		GC_Give_ShareReward_Msg msg = new GC_Give_ShareReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ShareGCHandler.GC_Give_ShareReward(msg);
		}
	}
	
}
