/// <summary>
/// 服务器消息类
/// </summary>
public class RedpointGCMessage : GCMessage
{
	#region InitMessageReceiver
	protected override void CollectObservers()
	{
		// Only code 12900 is handled; the RedpointCGMessage request is sent with code 12901.
		this.Register(12900, new SocketCallbackFunc(GC_Red_Point));
	}
	#endregion
	
	/// <summary>
	/// 获得红点数据
	/// </summary>
	public void GC_Red_Point(MsgReader reader)
	{
		GC_Red_Point_Msg msg = new GC_Red_Point_Msg();
		msg.Read(reader);
		// The handler runs only when the feedback check returns false.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RedpointGCHandler.GC_Red_Point(msg);
		}
	}
	
}
