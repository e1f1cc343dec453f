/// <summary>
/// 服务器消息类
/// </summary>
public class RecruitGCMessage : GCMessage
{
	#region InitMessageReceiver
	/// <summary>
	/// Maps each incoming message code to the method that parses it; replies sit one code above
	/// their requests in RecruitCGMessage (12800 to 12801, 12803 to 12804, 12805 to 12806, 12807 to
	/// 12808, 12809 to 12810), while 12802 goes to GC_Hero_Recruit_Specially with no request in
	/// that class one code below it.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(12801, new SocketCallbackFunc(GC_Show_Recruit));
		this.Register(12802, new SocketCallbackFunc(GC_Hero_Recruit_Specially));
		this.Register(12804, new SocketCallbackFunc(GC_Hero_Recruit));
		this.Register(12810, new SocketCallbackFunc(GC_Open_Substitution));
		this.Register(12806, new SocketCallbackFunc(GC_Hero_Substitution_Info));
		this.Register(12808, new SocketCallbackFunc(GC_Hero_Substitution));
	}
	#endregion
	
	/// <summary>
	/// 查看武将招募
	/// </summary>
	public void GC_Show_Recruit(MsgReader reader)
	{
		// Every receiver follows the same three steps: build an empty message, let it read its own
		// fields from the reader, then call the static RecruitGCHandler method only when
		// ShowGCMessageError returns false for the feedback value; otherwise nothing here uses the
		// parsed message.
		GC_Show_Recruit_Msg msg = new GC_Show_Recruit_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Show_Recruit(msg);
		}
	}
	
	/// <summary>
	/// 获得特殊招募武将
	/// </summary>
	public void GC_Hero_Recruit_Specially(MsgReader reader)
	{
		// Same parse-then-check path as GC_Show_Recruit, keyed by code 12802.
		GC_Hero_Recruit_Specially_Msg msg = new GC_Hero_Recruit_Specially_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Hero_Recruit_Specially(msg);
		}
	}
	
	/// <summary>
	/// 招募武将
	/// </summary>
	public void GC_Hero_Recruit(MsgReader reader)
	{
		GC_Hero_Recruit_Msg msg = new GC_Hero_Recruit_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Hero_Recruit(msg);
		}
	}
	
	/// <summary>
	/// 回复请求更换武将
	/// </summary>
	public void GC_Open_Substitution(MsgReader reader)
	{
		GC_Open_Substitution_Msg msg = new GC_Open_Substitution_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Open_Substitution(msg);
		}
	}
	
	/// <summary>
	/// 回复显示更换武将备选
	/// </summary>
	public void GC_Hero_Substitution_Info(MsgReader reader)
	{
		GC_Hero_Substitution_Info_Msg msg = new GC_Hero_Substitution_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Hero_Substitution_Info(msg);
		}
	}
	
	/// <summary>
	/// 回复更换武将
	/// </summary>
	public void GC_Hero_Substitution(MsgReader reader)
	{
		GC_Hero_Substitution_Msg msg = new GC_Hero_Substitution_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RecruitGCHandler.GC_Hero_Substitution(msg);
		}
	}
	
}
