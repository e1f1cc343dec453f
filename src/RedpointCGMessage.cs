/// <summary>
/// 客户端消息类
/// </summary>
public class RedpointCGMessage : CGMessage
{
	/// <summary>
	/// 获得红点数据
	/// </summary>
	public static void CG_Red_Point(bool needWait = true)
	{
		// Carries no fields, only the trailing zero short.
		CGMessage.msgWriter = CGMessage.ObtainWriter(12901);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
