/// <summary>
/// 服务器消息类
/// </summary>
public class SignInGCMessage : GCMessage
{
	#region InitMessageReceiver
	/// <summary>
	/// Two codes, each one above a SignInCGMessage request: 13101 for 13100 and 13103 for 13102.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(13101, new SocketCallbackFunc(GC_Show_SignIn));
		this.Register(13103, new SocketCallbackFunc(GC_SignIn));
	}
	#endregion
	
	/// <summary>
	/// 查看签到抽奖返回
	/// </summary>
	public void GC_Show_SignIn(MsgReader reader)
	{
		GC_Show_SignIn_Msg msg = new GC_Show_SignIn_Msg();
		msg.Read(reader);
		// The SignInGCHandler method runs only when ShowGCMessageError returns false; Read has to
		// run first because it fills feedback.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SignInGCHandler.GC_Show_SignIn(msg);
		}
	}
	
	/// <summary>
	/// 签到抽奖返回
	/// </summary>
	public void GC_SignIn(MsgReader reader)
	{
		GC_SignIn_Msg msg = new GC_SignIn_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			SignInGCHandler.GC_SignIn(msg);
		}
	}
	
}
