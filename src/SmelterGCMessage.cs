/// <summary>
/// 服务器消息类
/// </summary>
public class SmelterGCMessage : GCMessage
{
	#region InitMessageReceiver
	/// <summary>
	/// Each code is one above the matching SmelterCGMessage request: 13201 for decompose, 13203 for
	/// recover, 13205 and 13207 for the two preview requests.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(13201, new SocketCallbackFunc(GC_Smelter_Decompose));
		this.Register(13203, new SocketCallbackFunc(GC_Smelter_Recover));
		this.Register(13205, new SocketCallbackFunc(GC_Smelter_Show_Decompose));
		this.Register(13207, new SocketCallbackFunc(GC_Smelter_Show_Recover));
	}
	#endregion
	
	/// <summary>
	/// 回复分解《1.5》
	/// </summary>
	public void GC_Smelter_Decompose(MsgReader reader)
	{
		GC_Smelter_Decompose_Msg msg = new GC_Smelter_Decompose_Msg();
		// Read fills feedback, so it must run before ShowGCMessageError; only a false result
		// forwards the message to SmelterGCHandler.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SmelterGCHandler.GC_Smelter_Decompose(msg);
		}
	}
	
	/// <summary>
	/// 回复回收《1.5》：
	/// </summary>
	public void GC_Smelter_Recover(MsgReader reader)
	{
		GC_Smelter_Recover_Msg msg = new GC_Smelter_Recover_Msg();
		// Reply to CG_Smelter_Recover, parsed with its own message type separate from the
		// decompose reply.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SmelterGCHandler.GC_Smelter_Recover(msg);
		}
	}
	
	/// <summary>
	/// 返回可获得奖励展示《1.5》：
	/// </summary>
	public void GC_Smelter_Show_Decompose(MsgReader reader)
	{
		GC_Smelter_Show_Decompose_Msg msg = new GC_Smelter_Show_Decompose_Msg();
		// The preview replies follow the same gate, so a failed preview request leaves the handler
		// uncalled.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SmelterGCHandler.GC_Smelter_Show_Decompose(msg);
		}
	}
	
	/// <summary>
	/// 返回可回收奖励展示《1.5》：
	/// </summary>
	public void GC_Smelter_Show_Recover(MsgReader reader)
	{
		GC_Smelter_Show_Recover_Msg msg = new GC_Smelter_Show_Recover_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SmelterGCHandler.GC_Smelter_Show_Recover(msg);
		}
	}
	
}
