/// <summary>
/// 客户端消息类
/// </summary>
public class SignInCGMessage : CGMessage
{
	/// <summary>
	/// 查看签到抽奖
	/// </summary>
	public static void CG_Show_SignIn(bool needWait = true)
	{
		// Request 13100 carries no fields besides the trailing zero short; its reply code is
		// 13101.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13100);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 签到抽奖
	/// </summary>
	public static void CG_SignIn(int type, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13102);
		
		// The type int is the only field; the reply arrives on 13103.
		CGMessage.msgWriter.writeInt(type); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
